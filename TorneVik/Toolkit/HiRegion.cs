namespace TorneVik.Toolkit
{
    /// <summary>
    /// Region of a location. The lists group locations by NameUpper.
    /// </summary>
    public class HiRegion : ViewModelBase
    {
        //objekt Region
        /*
         * name - nazov regionu
         */
        string _Name;
        public string Name
        {
            get { return _Name; }
            set { SetProperty(ref _Name, value); }
        }

        /// <summary>
        /// Group header text. A null Name gives an empty header.
        /// </summary>
        [Newtonsoft.Json.JsonIgnore]
        public string NameUpper { get { return (this.Name ?? string.Empty).ToUpper(); } }

        /// <summary>
        /// Built like HiCam.Search: lower-cased with Slovak and Czech accents stripped, so
        /// "Žilinský" becomes "zilinsky". A null Name gives an empty string.
        /// </summary>
        [Newtonsoft.Json.JsonIgnore]
        public string Search { get { return Code.SearchText(this.Name); } }
    }
}
