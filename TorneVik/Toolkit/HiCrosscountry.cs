/*
 * HiCrosscountry keeps a cross-country track's id, name, length and status as strings set through
 * SetProperty, and builds one display row from them that is kept out of JSON.
 */
namespace TorneVik.Toolkit
{
    public class HiCrosscountry : ViewModelBase
    {
        /*
         * id - identifikator BodZaujmu
         * name - nazov BodZaujmu
         * length - dlzka
         * status_code - kod stavu
         * status_text - text stavu
        */
        string _Id;
        public string Id
        {
            get { return _Id; }
            set { SetProperty(ref _Id, value); }
        }

        string _Name;
        public string Name
        {
            get { return _Name; }
            set { SetProperty(ref _Name, value); }
        }


        /// <summary>
        /// Read in TagRow2 as kilometres, unlike the metre lengths of lifts and bike parks.
        /// </summary>
        string _Length;
        public string Length
        {
            get { return _Length; }
            set { SetProperty(ref _Length, value); }
        }


        string _Status_code;
        public string Status_code
        {
            get { return _Status_code; }
            set { SetProperty(ref _Status_code, value); }
        }

        string _Status_text;
        public string Status_text
        {
            get { return _Status_text; }
            set { SetProperty(ref _Status_text, value); }
        }

        

        /// <summary>
        /// Puts the status text first, then the length between the length label and the kilometre
        /// label, so Length "12" reads as label + "12" + kilometre label. Both labels come from
        /// RESX.AppResources.
        /// </summary>
        [Newtonsoft.Json.JsonIgnore]
        public string TagRow2
        {
            get
            {
                return
                    (this.Status_text != null ? this.Status_text : string.Empty) +
                    (this.Status_text != null ? ", " : string.Empty) +
                    (this.Length != null ? RESX.AppResources.txtLocPagePivotItem3LenghtLbl + this.Length + RESX.AppResources.txtLocPagePivotItem3KilometerLbl : string.Empty)
                    ;
            }
        }


    }
}
