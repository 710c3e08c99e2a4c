/*
 * HiBikepark stores a bike park line's id, name, status, difficulty, length and vertical rise as
 * strings, and composes two display rows from them. The localized labels come from AppResources,
 * so the row text follows the app language while the stored values stay raw. The rows are computed
 * on each read and excluded from JSON.
 */
using TorneVik.RESX;

namespace TorneVik.Toolkit
{
    public class HiBikepark : ViewModelBase
    {
        //objekt Bikepark
        /*
         * id - identifikator Kategoria
         * name - nazov Kategoria
         * status_code - kod stavu
         * status_text - text stavu
         * difficulty_code - kod obtiaznosti
         * difficulty_text - text obtiaznosti
         * length - dlzka
         * vertical_rise - prevysenie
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
        /// Code and text are kept separately; only the text is shown, in TagRow2.
        /// </summary>
        string _Difficulty_code;
        public string Difficulty_code
        {
            get { return _Difficulty_code; }
            set { SetProperty(ref _Difficulty_code, value); }
        }
        string _Difficulty_text;
        public string Difficulty_text
        {
            get { return _Difficulty_text; }
            set { SetProperty(ref _Difficulty_text, value); }
        }

        string _Length;
        public string Length
        {
            get { return _Length; }
            set { SetProperty(ref _Length, value); }
        }

        /// <summary>
        /// Also shown in TagRow1, followed by the metre label.
        /// </summary>
        string _Vertical_rise;
        public string Vertical_rise
        {
            get { return _Vertical_rise; }
            set { SetProperty(ref _Vertical_rise, value); }
        }

        /// <summary>
        /// Joins the length part and the vertical-rise part with ", " only when both are set; each
        /// part is a label, the value and the metre label. With Length "500" and Vertical_rise
        /// "120" the row is the length label + "500" + metre label + ", " + rise label + "120" +
        /// metre label. With only Length set, the row ends after the first metre label.
        /// </summary>
        [Newtonsoft.Json.JsonIgnore]
        public string TagRow1
        {
            get
            {
                return
                    (this.Length != null ? AppResources.txtLocPagePivotItem3LenghtLbl + this.Length + AppResources.txtLocPagePivotItem3MeterLbl : string.Empty) +
                    (!(this.Length == null || this.Vertical_rise == null) ? (", ") : string.Empty) +
                    (this.Vertical_rise != null ? AppResources.txtLocPagePivotItem3ExceedLbl + this.Vertical_rise + AppResources.txtLocPagePivotItem3MeterLbl : string.Empty);
            }
        }

        /// <summary>
        /// As in TagRow1, the comma appears only when both the difficulty and the status are
        /// present.
        /// </summary>
        [Newtonsoft.Json.JsonIgnore]
        public string TagRow2
        {
            get
            {
                return
                    (this.Difficulty_text != null ? this.Difficulty_text : string.Empty) +
                    (this.Difficulty_text == null || this.Status_text == null ? string.Empty : ", ") +
                    (this.Status_text != null ? this.Status_text : string.Empty)
                    ;
            }
        }



    }
}
