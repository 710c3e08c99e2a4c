/*
 * HiSnowpark holds a snow park's id, name, status code and status text as strings, each set
 * through SetProperty. Unlike the other facility classes here, it has no derived members.
 */
using TorneVik.RESX;

namespace TorneVik.Toolkit
{
    public class HiSnowpark : ViewModelBase
    {
        //objekt Snowpark
        /*
         * id - identifikator Kategoria
         * name - nazov Kategoria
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
        /// Stored as received; no member here maps the code to a colour.
        /// </summary>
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

    }
}
