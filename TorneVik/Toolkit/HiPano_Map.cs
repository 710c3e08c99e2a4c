/*
 * Plain data objects for panoramas, summer and winter venues and ski slopes that the app can bind
 * to and fill from JSON, with every stored value kept as a string and written through SetProperty
 * from ViewModelBase. Display-only values such as status colours, image file names and summary
 * lines are computed on each read from those strings and the localized texts in RESX.AppResources.
 * These computed properties carry JsonIgnore, so Newtonsoft.Json neither writes nor fills them.
 * The colour getters also read App.Current.Resources, so they need the running application's
 * resource dictionary.
 */
using Xamarin.Forms;
using System;
using System.Net.Http;
using Xamarin.Forms.Maps;
using System.Collections.ObjectModel;

namespace TorneVik.Toolkit {
    /// <summary>
    /// One panorama entry: an identifier, a display name and an image link, all held as raw
    /// strings.
    /// </summary>
    public class HiPano_Map : ViewModelBase
    {
        #region Public Property equivalents

        private string _Id;
        public string Id { get { return _Id; } set { this.SetProperty(ref _Id, value); } }
        private string _Name;
        public string Name { get { return _Name; } set { this.SetProperty(ref _Name, value); } }
        private string _Link_image;
        public string Link_image { get { return _Link_image; } set { this.SetProperty(ref _Link_image, value); } }
        #endregion Public Property equivalents
    }
    /// <summary>
    /// Wraps the panorama list so that a JSON object with a single collection property can be read
    /// into it.
    /// </summary>
    public class HiPanoMapWrapper : ViewModelBase
    {
        #region Public Property equivalents
        private ObservableCollection<HiPano_Map> _Pano_map;
        public ObservableCollection<HiPano_Map> Pano_map { get { return _Pano_map; } set { this.SetProperty(ref _Pano_map, value); } }

        #endregion Public Property equivalents
    }
    /// <summary>
    /// Summer venue row whose StatusColor is decided by both Typ and Status_code.
    /// </summary>
    public class HiSummer : ViewModelBase
    {
        #region Public Property equivalents
        private string _ImageSource;
        public string ImageSource { get { return _ImageSource; } set { this.SetProperty(ref _ImageSource, value); } }
        private string _IconTemp;
        public string IconTemp { get { return _IconTemp; } set { this.SetProperty(ref _IconTemp, value); } }
        private string _Typ;
        public string Typ { get { return _Typ; } set { this.SetProperty(ref _Typ, value); } }
        private string _Name;
        public string Name { get { return _Name; } set { this.SetProperty(ref _Name, value); } }
        /// <summary>
        /// Status_code is compared as text ("2", "3"), never parsed as a number.
        /// </summary>
        private string _Status_code;
        public string Status_code { get { return _Status_code; } set { this.SetProperty(ref _Status_code, value); } }
        private string _Status_text;
        public string Status_text { get { return _Status_text; } set { this.SetProperty(ref _Status_text, value); } }
        private string _TagRow1;
        public string TagRow1 { get { return _TagRow1; } set { this.SetProperty(ref _TagRow1, value); } }
        private string _TagRow2;
        public string TagRow2 { get { return _TagRow2; } set { this.SetProperty(ref _TagRow2, value); } }
        #endregion Public Property equivalents
        /// <summary>
        /// Excluded from JSON because the value is rebuilt from Typ and Status_code on every read.
        /// </summary>
        [Newtonsoft.Json.JsonIgnore]
        public Color StatusColor
        {
            get
            {
                // Typ is matched against the uppercased localized pools text, so Typ must arrive
                // in that uppercase form. For a pools row, code "3" gives App4Color and any other
                // non-null code gives App10Color, so "1" gives App10Color. For any other type,
                // only "2" gives App4Color. A null code gives App4Color.
                try { return ((Status_code != null) && ((Typ == RESX.AppResources.xPools.ToUpper() && Status_code != "3") || (Typ != RESX.AppResources.xPools.ToUpper() && Status_code != "2"))) ? (Color)App.Current.Resources["App10Color"] : (Color)App.Current.Resources["App4Color"]; }
                catch { return (Color)App.Current.Resources["App4Color"]; }
            }
        }
    }
    /// <summary>
    /// Winter venue row built like HiSummer but with no IconTemp, and with a different colour rule.
    /// </summary>
    public class HiWinter : ViewModelBase
    {
        #region Public Property equivalents
        private string _ImageSource;
        public string ImageSource { get { return _ImageSource; } set { this.SetProperty(ref _ImageSource, value); } }
        private string _Typ;
        public string Typ { get { return _Typ; } set { this.SetProperty(ref _Typ, value); } }
        private string _Name;
        public string Name { get { return _Name; } set { this.SetProperty(ref _Name, value); } }
        private string _Status_code;
        public string Status_code { get { return _Status_code; } set { this.SetProperty(ref _Status_code, value); } }
        private string _Status_text;
        public string Status_text { get { return _Status_text; } set { this.SetProperty(ref _Status_text, value); } }
        private string _TagRow1;
        public string TagRow1 { get { return _TagRow1; } set { this.SetProperty(ref _TagRow1, value); } }
        private string _TagRow2;
        public string TagRow2 { get { return _TagRow2; } set { this.SetProperty(ref _TagRow2, value); } }
        #endregion Public Property equivalents
        [Newtonsoft.Json.JsonIgnore]
        public Color StatusColor
        {
            get
            {
                // Unlike the summer rule, this one tests for equality. An attractions row gets
                // App10Color only for code "1", any other type only for code "2", and every other
                // code, including null, gives App4Color.
                try { return ((Status_code != null) && ((Typ == RESX.AppResources.xAttractions.ToUpper() && Status_code == "1") || (Typ != RESX.AppResources.xAttractions.ToUpper() && Status_code == "2"))) ? (Color)App.Current.Resources["App10Color"] : (Color)App.Current.Resources["App4Color"]; }
                catch { return (Color)App.Current.Resources["App4Color"]; }
            }
        }
    }
    /// <summary>
    /// Ski slope row whose image, two summary lines and colour are all derived from its raw string
    /// fields.
    /// </summary>
    public class HiSlope : ViewModelBase
    {
        #region Public Property equivalents
        private string _Id;
        public string Id { get { return _Id; } set { this.SetProperty(ref _Id, value); } }
        private string _Name;
        public string Name { get { return _Name; } set { this.SetProperty(ref _Name, value); } }
        /// <summary>
        /// Diff_code becomes part of the image file name in ImageSource.
        /// </summary>
        private string _Diff_code;
        public string Diff_code { get { return _Diff_code; } set { this.SetProperty(ref _Diff_code, value); } }
        private string _Diff_text;
        public string Diff_text { get { return _Diff_text; } set { this.SetProperty(ref _Diff_text, value); } }
        private string _Exceed;
        public string Exceed { get { return _Exceed; } set { this.SetProperty(ref _Exceed, value); } }
        private string _Length;
        public string Length { get { return _Length; } set { this.SetProperty(ref _Length, value); } }
        private string _Status_code;
        public string Status_code { get { return _Status_code; } set { this.SetProperty(ref _Status_code, value); } }
        private string _Status_text;
        public string Status_text { get { return _Status_text; } set { this.SetProperty(ref _Status_text, value); } }
        private string _Snowmaking_code;
        public string Snowmaking_code { get { return _Snowmaking_code; } set { this.SetProperty(ref _Snowmaking_code, value); } }
        private string _Snowmaking_text;
        public string Snowmaking_text { get { return _Snowmaking_text; } set { this.SetProperty(ref _Snowmaking_text, value); } }
        private string _Nightskiing_code;
        public string Nightskiing_code { get { return _Nightskiing_code; } set { this.SetProperty(ref _Nightskiing_code, value); } }
        private string _Nightskiing_text;
        public string Nightskiing_text { get { return _Nightskiing_text; } set { this.SetProperty(ref _Nightskiing_text, value); } }
        #endregion Public Property equivalents
        /// <summary>
        /// Not serialized; the value is recalculated from Diff_code each time it is read.
        /// </summary>
        [Newtonsoft.Json.JsonIgnore]
        public string ImageSource
        {
            get
            {
                // Diff_code "3" gives "slope3.png". A null Diff_code is formatted as an empty
                // string, which gives "slope.png".
                try { return String.Format("slope{0}.png", Diff_code); }
                catch { return "slope7.png"; }
            }
        }
        [Newtonsoft.Json.JsonIgnore]
        public string TagRow1
        {
            // The format order {0}{2}{1} places the ", " separator between the length part and the
            // exceed part. The separator depends only on Length being non-null. For example,
            // Length "800" and Exceed "150" give the length label, "800", the meter label, ", ",
            // then the exceed label, "150" and the meter label.
            get { return String.Format("{0}{2}{1}", ((Length!=null) ? RESX.AppResources.txtLocPagePivotItem3LenghtLbl + Length + RESX.AppResources.txtLocPagePivotItem3MeterLbl : String.Empty), ((Exceed != null) ? RESX.AppResources.txtLocPagePivotItem3ExceedLbl + Exceed + RESX.AppResources.txtLocPagePivotItem3MeterLbl : String.Empty), ((Length != null) ? ", " : String.Empty)); }
        }
        [Newtonsoft.Json.JsonIgnore]
        public string TagRow2
        {
            // Follows the same layout as TagRow1. The snowmaking and night-skiing texts are
            // lowercased before being joined, and the separator appears whenever Snowmaking_text
            // is non-null.
            get { return String.Format("{0}{2}{1}", ((Snowmaking_text != null) ? RESX.AppResources.txtLocPagePivotItem3SnowmakingLbl + Snowmaking_text.ToLower() : String.Empty), ((Nightskiing_text != null) ? RESX.AppResources.txtLocPagePivotItem3NightskiLbl + Nightskiing_text.ToLower() : String.Empty), ((Snowmaking_text != null) ? ", " : String.Empty) ); }
        }
        [Newtonsoft.Json.JsonIgnore]
        public Color StatusColor
        {
            get
            {
                // Only Status_code "2" gives App10Color. Any other value, including null, gives
                // App4Color.
                try { return ((Status_code != null) && (Status_code == "2")) ? (Color)App.Current.Resources["App10Color"] : (Color)App.Current.Resources["App4Color"]; }
                catch { return (Color)App.Current.Resources["App4Color"]; }
            }
        }

    }
}
