/*
 * HiLocation_Info_Winter carries a resort's daily winter report: operating hours, 7:00 weather,
 * snow heights and type, conditions, night-skiing times, operation state and map data. All values
 * are strings except the panorama map wrapper. The only derived value is Snow, which
 * Get_Snowheight builds from the slope height and its optional min and max. The three snow-height
 * setters pass "Snow" to SetProperty along with the value, tying each of them to that derived
 * property; the other setters pass only the field and value.
 */
namespace TorneVik.Toolkit
{
    public class HiLocation_Info_Winter : ViewModelBase
    {

        /*
         * Lastchange - cas poslednej zmeny
         * Opertime_start - zaciatok prevadzkoveho casu
         * Opertime_end - koniec prevadzkoveho casu
         * Opertime - prevadzkovy cas
         * Temp_0700 - teplota o 7:00
         * Weather_0700_code- code pocasia o 7:00
         * Weather_0700_text- text pocasia o 7:00
         * Snowheight_slopes- snehova pokryvka na svahoch
         * Snowheight_new- novy snih
         * Last_snow - datum posledneho snehu
         * Snowtype_code
         * Snowtype_text
         * Passable_code
         * Conditions_code
         * Conditions_text
         * Snowheight_slopes_min
         * Snowheight_slopes_max
         * Snowheight_outside_slopes
         * Daily_info
         *  Text_comment
         *  Nightskiingtime_start
         *  Nightskiingtime_end
         *  Nightskiingtime_info
         *  Operation_code
         *  Operation_text
         *  Operation_code_days
         *  Placeholder_map
         *  Pano_maps_static
        */
        string _Lastchange;
        public string Lastchange
        {
            get { return _Lastchange; }
            set { SetProperty(ref _Lastchange, value); }
        }

        /// <summary>
        /// Operating start, end and the combined Opertime are stored separately; none of them is
        /// derived from the others here.
        /// </summary>
        string _Opertime_start;
        public string Opertime_start
        {
            get { return _Opertime_start; }
            set { SetProperty(ref _Opertime_start, value); }
        }
        string _Opertime_end;
        public string Opertime_end
        {
            get { return _Opertime_end; }
            set { SetProperty(ref _Opertime_end, value); }
        }
        string _Opertime;
        public string Opertime
        {
            get { return _Opertime; }
            set { SetProperty(ref _Opertime, value); }
        }

        /// <summary>
        /// Temperature and weather at 7:00 arrive as separate fields, and the weather has both a
        /// code and a text.
        /// </summary>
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
        string _Weather_0700_text;
        public string Weather_0700_text
        {
            get { return _Weather_0700_text; }
            set { SetProperty(ref _Weather_0700_text, value); }
        }

        /// <summary>
        /// This single height gates Get_Snowheight: unless it parses as a positive whole number,
        /// min and max are never looked at.
        /// </summary>
        string _Snowheight_slopes;
        public string Snowheight_slopes
        {
            get { return _Snowheight_slopes; }
            set { SetProperty(ref _Snowheight_slopes, value, "Snow"); }
        }
        /// <summary>
        /// With no height, a height of 0 or less, or one that is not a whole number, the result is
        /// the no-snow label. Otherwise it is "80" + the centimetre label, or "50 - 120" + the
        /// label when min and max are both positive and differ.
        /// </summary>
        public string Get_Snowheight()
        {
            // Starts from the no-snow label and replaces it only once the height passes the checks
            // below, so every early exit returns that label.
            string result = RESX.AppResources.txtLocPagePivotItem2SnehLbl4;
            if (this.Snowheight_slopes != null)
            {
                // TryParse turns a non-numeric value such as "n/a" into a failed check rather than
                // an exception. "0" and "-5" also fail, through height > 0.
                if (int.TryParse(this.Snowheight_slopes, out int height) && height > 0)
                {
                    // The raw string is used, not the parsed number, so "080" stays "080" in the
                    // output.
                    result = this.Snowheight_slopes + RESX.AppResources.txtLocPagePivotItem2SnehLbl2;

                    // Min and max use int.Parse inside this try, so a non-numeric min or max
                    // throws, the exception is swallowed, and the single-height result stands.
                    // With slopes "80", min "50" and max "x", the answer is "80" plus the unit
                    // label.
                    try
                    {
                        // When min and max are equal, as in "60" and "60", the single-height text
                        // is kept instead of "60 - 60".
                        if (this.Snowheight_slopes_min != null && int.Parse(this.Snowheight_slopes_min) > 0 && this.Snowheight_slopes_max != null && int.Parse(this.Snowheight_slopes_max) > 0 && int.Parse(this.Snowheight_slopes_max) != int.Parse(this.Snowheight_slopes_min))
                        {
                            result = this.Snowheight_slopes_min + " - " + this.Snowheight_slopes_max + RESX.AppResources.txtLocPagePivotItem2SnehLbl2;
                        }
                    }
                    catch { }


                }
            }
            return result;
        }

        string _Snowheight_new;
        public string Snowheight_new
        {
            get { return _Snowheight_new; }
            set { SetProperty(ref _Snowheight_new, value); }
        }

        string _Last_snow;
        public string Last_snow
        {
            get { return _Last_snow; }
            set { SetProperty(ref _Last_snow, value); }
        }

        string _Snowtype_code;
        public string Snowtype_code
        {
            get { return _Snowtype_code; }
            set { SetProperty(ref _Snowtype_code, value); }
        }

        string _Snowtype_text;
        public string Snowtype_text
        {
            get { return _Snowtype_text; }
            set { SetProperty(ref _Snowtype_text, value); }
        }

        string _Passable_code;
        public string Passable_code
        {
            get { return _Passable_code; }
            set { SetProperty(ref _Passable_code, value); }
        }

        string _Conditions_code;
        public string Conditions_code
        {
            get { return _Conditions_code; }
            set { SetProperty(ref _Conditions_code, value); }
        }

        string _Conditions_text;
        public string Conditions_text
        {
            get { return _Conditions_text; }
            set { SetProperty(ref _Conditions_text, value); }
        }

        /// <summary>
        /// Setting min also passes "Snow", since the range in Get_Snowheight depends on it.
        /// </summary>
        string _Snowheight_slopes_min;
        public string Snowheight_slopes_min
        {
            get { return _Snowheight_slopes_min; }
            set { SetProperty(ref _Snowheight_slopes_min, value, "Snow"); }
        }

        /// <summary>
        /// As with min, a value that is not a positive whole number makes the range part drop out.
        /// </summary>
        string _Snowheight_slopes_max;
        public string Snowheight_slopes_max
        {
            get { return _Snowheight_slopes_max; }
            set { SetProperty(ref _Snowheight_slopes_max, value, "Snow"); }
        }

        string _Snowheight_outside_slopes;
        public string Snowheight_outside_slopes
        {
            get { return _Snowheight_outside_slopes; }
            set { SetProperty(ref _Snowheight_outside_slopes, value); }
        }

        string _Daily_info;
        public string Daily_info
        {
            get { return _Daily_info; }
            set { SetProperty(ref _Daily_info, value); }
        }

        string _Text_comment;
        public string Text_comment
        {
            get { return _Text_comment; }
            set { SetProperty(ref _Text_comment, value); }
        }

        /// <summary>
        /// Night-skiing start, end and info are plain strings; nothing here compares or formats the
        /// times.
        /// </summary>
        string _Nightskiingtime_start;
        public string Nightskiingtime_start
        {
            get { return _Nightskiingtime_start; }
            set { SetProperty(ref _Nightskiingtime_start, value); }
        }

        string _Nightskiingtime_end;
        public string Nightskiingtime_end
        {
            get { return _Nightskiingtime_end; }
            set { SetProperty(ref _Nightskiingtime_end, value); }
        }

        string _Nightskiingtime_info;
        public string Nightskiingtime_info
        {
            get { return _Nightskiingtime_info; }
            set { SetProperty(ref _Nightskiingtime_info, value); }
        }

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

        /// <summary>
        /// Operation_code, Operation_text and Operation_code_days are stored side by side, and no
        /// member of this class reads them.
        /// </summary>
        string _Operation_code_days;
        public string Operation_code_days
        {
            get { return _Operation_code_days; }
            set { SetProperty(ref _Operation_code_days, value); }
        }

        string _Placeholder_map;
        public string Placeholder_map
        {
            get { return _Placeholder_map; }
            set { SetProperty(ref _Placeholder_map, value); }
        }


        /// <summary>
        /// Computed on each read through Get_Snowheight and never stored.
        /// </summary>
        public string Snow { get { return Get_Snowheight(); } }//Sehova pokryvka

        /// <summary>
        /// The one member that holds an object instead of text, a HiPanoMapWrapper.
        /// </summary>
        HiPanoMapWrapper _Pano_maps_static;
        public HiPanoMapWrapper Pano_maps_static
        {
            get { return _Pano_maps_static; }
            set { SetProperty(ref _Pano_maps_static, value); }
        }



    }


}
