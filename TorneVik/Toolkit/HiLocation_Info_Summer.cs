namespace TorneVik.Toolkit
{
    /// <summary>
    /// Summer conditions for the location, the summer twin of HiLocation_Info_Winter.
    /// </summary>
    public class HiLocation_Info_Summer : ViewModelBase
    {
        /*
         * Operation_code - kod prevadzky ("2" zatvorene, viac ako 2 otvorene s casom)
         * Operation_text - text prevadzky
         * Operation_code_days - dni prevadzky, 3 tyzdne po 7 priznakov: kupanie, parkovanie, gastro
         * Opertime - prevadzkovy cas
         * Daily_info - denna informacia
         * Temp_0700 - teplota o 7:00
         * Weather_0700_code - kod pocasia o 7:00
         * Pool_count - pocet bazenov
         * Lift_count - pocet lanoviek
         * Lift_type - typ lanoviek
         * Peak_height - vyska vrcholu
         * Pano_maps_static - panoramaticke mapy
        */
        string _Operation_code;
        public string Operation_code
        {
            get { return _Operation_code; }
            set { SetProperty(ref _Operation_code, value); }
        }

        string _Operation_text;
        public string Operation_text
        {
            get { return _Operation_text; }
            set { SetProperty(ref _Operation_text, value); }
        }

        string _Operation_code_days;
        public string Operation_code_days
        {
            get { return _Operation_code_days; }
            set { SetProperty(ref _Operation_code_days, value); }
        }

        string _Opertime;
        public string Opertime
        {
            get { return _Opertime; }
            set { SetProperty(ref _Opertime, value); }
        }

        string _Daily_info;
        public string Daily_info
        {
            get { return _Daily_info; }
            set { SetProperty(ref _Daily_info, value); }
        }

        string _Temp_0700;
        public string Temp_0700
        {
            get { return _Temp_0700; }
            set { SetProperty(ref _Temp_0700, value); }
        }

        string _Weather_0700_code;
        public string Weather_0700_code
        {
            get { return _Weather_0700_code; }
            set { SetProperty(ref _Weather_0700_code, value); }
        }

        string _Pool_count;
        public string Pool_count
        {
            get { return _Pool_count; }
            set { SetProperty(ref _Pool_count, value); }
        }

        string _Lift_count;
        public string Lift_count
        {
            get { return _Lift_count; }
            set { SetProperty(ref _Lift_count, value); }
        }

        string _Lift_type;
        public string Lift_type
        {
            get { return _Lift_type; }
            set { SetProperty(ref _Lift_type, value); }
        }

        string _Peak_height;
        public string Peak_height
        {
            get { return _Peak_height; }
            set { SetProperty(ref _Peak_height, value); }
        }

        HiPanoMapWrapper _Pano_maps_static;
        public HiPanoMapWrapper Pano_maps_static
        {
            get { return _Pano_maps_static; }
            set { SetProperty(ref _Pano_maps_static, value); }
        }
    }
}
