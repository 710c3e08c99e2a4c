namespace TorneVik.Toolkit
{
    /// <summary>
    /// A language offered in the settings picker: its culture name and the name shown.
    /// </summary>
    public class Lang : ViewModelBase
    {
        /*
         * locale - nazov kultury (sk-SK, en-US)
         * name - nazov jazyka v zozname
         */
        string _Locale;
        public string Locale
        {
            get { return _Locale; }
            set { SetProperty(ref _Locale, value); }
        }

        string _Name;
        public string Name
        {
            get { return _Name; }
            set { SetProperty(ref _Name, value); }
        }
    }
}
