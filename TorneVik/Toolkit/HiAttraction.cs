/*
 * HiAttraction holds one attraction's id, name and length, plus paired code and text fields for
 * its type and status, all stored as strings through SetProperty. Two read-only rows are built
 * from the text fields for display and are kept out of JSON by JsonIgnore, so serialising or
 * loading the object touches only the stored fields.
 */
namespace TorneVik.Toolkit
{
    public class HiAttraction : ViewModelBase
    {
        //objekt HiAttraction
        /*
         * id - identifikator BodZaujmu
         * name - nazov BodZaujmu
         * length - dlzka
         * type_code - kod typu
         * type_text - text typu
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

        string _Length;
        public string Length
        {
            get { return _Length; }
            set { SetProperty(ref _Length, value); }
        }

        string _Type_code;
        public string Type_code
        {
            get { return _Type_code; }
            set { SetProperty(ref _Type_code, value); }
        }

        string _Type_text;
        public string Type_text
        {
            get { return _Type_text; }
            set { SetProperty(ref _Type_text, value); }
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
        /// Returns the type text, or an empty string when it is null, so a bound label never
        /// receives null.
        /// </summary>
        [Newtonsoft.Json.JsonIgnore]
        public string TagRow1
        {
            get
            {
                return
                    (this.Type_text != null ? this.Type_text : string.Empty)
                    ;
            }
        }

        /// <summary>
        /// Applies the same rule as TagRow1 to the status text; neither row shows the codes.
        /// </summary>
        [Newtonsoft.Json.JsonIgnore]
        public string TagRow2
        {
            get
            {
                return
                (this.Status_text != null ? this.Status_text : string.Empty)
                ;
            }
        }
    }
}
