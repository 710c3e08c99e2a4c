using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using TorneVik.RESX;

namespace TorneVik.Toolkit
{
    /// <summary>
    /// One location of a feed: a ski resort in the winter feed, a summer resort or a water park
    /// in the summer feed. Water parks are the summer entries with Loc_pools.
    /// </summary>
    public class HiLocation : ViewModelBase
    {
        //objekt Location
        /*
         * id - identifikator strediska
         * name - nazov strediska
         * region - region
         * characteristics - charakteristika (akvaparky obsahuju "akvapark")
         * image - obrazok strediska
         * loc_info - vseobecne informacie
         * loc_info_winter - zimne informacie
         * loc_info_summer - letne informacie
         * loc_cams - kamery
         * loc_events - podujatia
         * loc_pools - bazeny
         * loc_attractions - atrakcie
         * loc_bikeparks - bikeparky
         * loc_lifts - lanovky a vleky
         * loc_slopes - zjazdovky
         * loc_crosscountry - bezecke trate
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

        HiRegion _Region;
        public HiRegion Region
        {
            get { return _Region; }
            set { SetProperty(ref _Region, value); }
        }

        string _Characteristics;
        public string Characteristics
        {
            get { return _Characteristics; }
            set { SetProperty(ref _Characteristics, value); }
        }

        string _Image;
        public string Image
        {
            get { return _Image; }
            set { SetProperty(ref _Image, value); }
        }

        HiLocation_Info _Loc_info;
        public HiLocation_Info Loc_info
        {
            get { return _Loc_info; }
            set { SetProperty(ref _Loc_info, value); }
        }

        HiLocation_Info_Winter _Loc_info_winter;
        public HiLocation_Info_Winter Loc_info_winter
        {
            get { return _Loc_info_winter; }
            set { SetProperty(ref _Loc_info_winter, value); }
        }

        HiLocation_Info_Summer _Loc_info_summer;
        public HiLocation_Info_Summer Loc_info_summer
        {
            get { return _Loc_info_summer; }
            set { SetProperty(ref _Loc_info_summer, value); }
        }

        HiCamWrapper _Loc_cams;
        public HiCamWrapper Loc_cams
        {
            get { return _Loc_cams; }
            set { SetProperty(ref _Loc_cams, value); }
        }

        HiEventWrapper _Loc_events;
        public HiEventWrapper Loc_events
        {
            get { return _Loc_events; }
            set { SetProperty(ref _Loc_events, value); }
        }

        HiPoolWrapper _Loc_pools;
        public HiPoolWrapper Loc_pools
        {
            get { return _Loc_pools; }
            set { SetProperty(ref _Loc_pools, value); }
        }

        HiAttractionWrapper _Loc_attractions;
        public HiAttractionWrapper Loc_attractions
        {
            get { return _Loc_attractions; }
            set { SetProperty(ref _Loc_attractions, value); }
        }

        HiBikeparkWrapper _Loc_bikeparks;
        public HiBikeparkWrapper Loc_bikeparks
        {
            get { return _Loc_bikeparks; }
            set { SetProperty(ref _Loc_bikeparks, value); }
        }

        HiLiftWrapper _Loc_lifts;
        public HiLiftWrapper Loc_lifts
        {
            get { return _Loc_lifts; }
            set { SetProperty(ref _Loc_lifts, value); }
        }

        HiSlopeWrapper _Loc_slopes;
        public HiSlopeWrapper Loc_slopes
        {
            get { return _Loc_slopes; }
            set { SetProperty(ref _Loc_slopes, value); }
        }

        HiCrosscountryWrapper _Loc_crosscountry;
        public HiCrosscountryWrapper Loc_crosscountry
        {
            get { return _Loc_crosscountry; }
            set { SetProperty(ref _Loc_crosscountry, value); }
        }

        /// <summary>
        /// Built like HiCam.Search: lower-cased with Slovak and Czech accents stripped, so
        /// "Štrbské Pleso" becomes "strbske pleso". A null Name gives an empty string.
        /// </summary>
        [Newtonsoft.Json.JsonIgnore]
        public string Search { get { return Code.SearchText(this.Name); } }

        /// <summary>
        /// The image links of the cameras that have one, in feed order; null when there is none.
        /// </summary>
        [Newtonsoft.Json.JsonIgnore]
        public List<string> Webcams
        {
            get
            {
                if (this.Loc_cams == null || this.Loc_cams.Cam == null)
                    return null;
                List<string> result = this.Loc_cams.Cam
                    .Where(w => w != null && w.Media != null && w.Media.Last_image != null && !string.IsNullOrEmpty(w.Media.Last_image.Link))
                    .Select(s => s.Media.Last_image.Link)
                    .ToList();
                return result.Count > 0 ? result : null;
            }
        }

        /// <summary>
        /// The image links of the summer pano maps; null when there is none.
        /// </summary>
        [Newtonsoft.Json.JsonIgnore]
        public List<string> Maps
        {
            get
            {
                if (this.Loc_info_summer == null || this.Loc_info_summer.Pano_maps_static == null || this.Loc_info_summer.Pano_maps_static.Pano_map == null)
                    return null;
                List<string> result = this.Loc_info_summer.Pano_maps_static.Pano_map
                    .Where(w => w != null && !string.IsNullOrEmpty(w.Link_image))
                    .Select(s => s.Link_image)
                    .ToList();
                return result.Count > 0 ? result : null;
            }
        }

        /// <summary>
        /// The summer operation text of the list row; null when there is none.
        /// </summary>
        [Newtonsoft.Json.JsonIgnore]
        public string TagRowSummer
        {
            get
            {
                if (this.Loc_info_summer == null || string.IsNullOrEmpty(this.Loc_info_summer.Operation_text))
                    return null;
                return this.Loc_info_summer.Operation_text;
            }
        }

        /// <summary>
        /// The pools' water temperature range, e.g. "26 - 32°C", or "28°C" when all are equal;
        /// null when no pool has a temperature.
        /// </summary>
        [Newtonsoft.Json.JsonIgnore]
        public string TagTemps
        {
            get
            {
                if (this.Loc_pools == null || this.Loc_pools.Pool == null)
                    return null;
                List<double> temps = this.Loc_pools.Pool.Where(w => w != null).Select(s => ParseNumber(s.Temp)).Where(w => w.HasValue).Select(s => s.Value).ToList();
                if (temps.Count == 0)
                    return null;
                return FormatRange(temps.Min(), temps.Max()) + AppResources.txtLocPagePivotItem2TempLbl;
            }
        }

        /// <summary>
        /// Open pools over all pools, e.g. "5/7". Pools are open unless their code is "3". Null
        /// without pools.
        /// </summary>
        [Newtonsoft.Json.JsonIgnore]
        public string TagPools
        {
            get
            {
                if (this.Loc_pools == null || this.Loc_pools.Pool == null || this.Loc_pools.Pool.Count == 0)
                    return null;
                return string.Format("{0}/{1}", this.Loc_pools.Pool.Count(c => c.Status_code != "3"), this.Loc_pools.Pool.Count);
            }
        }

        /// <summary>
        /// The pools' depth range from the smallest Depth_min to the largest Depth_max, e.g.
        /// "0.3 - 1.8 m"; null when no pool has a depth.
        /// </summary>
        [Newtonsoft.Json.JsonIgnore]
        public string TagDepths
        {
            get
            {
                if (this.Loc_pools == null || this.Loc_pools.Pool == null)
                    return null;
                List<double> depths = this.Loc_pools.Pool.Where(w => w != null).SelectMany(s => new[] { ParseNumber(s.Depth_min), ParseNumber(s.Depth_max) }).Where(w => w.HasValue).Select(s => s.Value).ToList();
                if (depths.Count == 0)
                    return null;
                return FormatRange(depths.Min(), depths.Max()) + AppResources.txtLocPagePivotItem3MeterLbl;
            }
        }

        /// <summary>
        /// The peak height, e.g. "1450 m"; null when there is none.
        /// </summary>
        [Newtonsoft.Json.JsonIgnore]
        public string TagHike
        {
            get
            {
                if (this.Loc_info_summer == null || string.IsNullOrEmpty(this.Loc_info_summer.Peak_height))
                    return null;
                return this.Loc_info_summer.Peak_height + AppResources.txtLocPagePivotItem3MeterLbl;
            }
        }

        /// <summary>
        /// Open bike parks over all, e.g. "2/3". Bike parks are open unless their code is "2".
        /// Null without bike parks.
        /// </summary>
        [Newtonsoft.Json.JsonIgnore]
        public string TagBikes
        {
            get
            {
                if (this.Loc_bikeparks == null || this.Loc_bikeparks.Bikepark == null || this.Loc_bikeparks.Bikepark.Count == 0)
                    return null;
                return string.Format("{0}/{1}", this.Loc_bikeparks.Bikepark.Count(c => c.Status_code != "2"), this.Loc_bikeparks.Bikepark.Count);
            }
        }

        /// <summary>
        /// Running lifts over all, e.g. "2/4". Lifts run unless their code is "0" or "2", as in
        /// StrediskoTab2. Null without lifts.
        /// </summary>
        [Newtonsoft.Json.JsonIgnore]
        public string TagLiftsSummer
        {
            get
            {
                if (this.Loc_lifts == null || this.Loc_lifts.Lift == null || this.Loc_lifts.Lift.Count == 0)
                    return null;
                return string.Format("{0}/{1}", Get_Lifts(), this.Loc_lifts.Lift.Count);
            }
        }

        /// <summary>
        /// Length of the open slopes (code "2") in km with one decimal, e.g. "2.2". Lengths are
        /// metres; a comma decimal becomes a dot and a length that does not parse counts as 0.
        /// </summary>
        public string Get_Slopes()
        {
            double meters = 0.0;
            if (this.Loc_slopes != null && this.Loc_slopes.Slope != null)
            {
                foreach (HiSlope slope in this.Loc_slopes.Slope.Where(w => w != null && w.Status_code == "2" && w.Length != null))
                {
                    double length;
                    if (double.TryParse(slope.Length.Replace(",", "."), NumberStyles.Float, Parametre.CI, out length))
                        meters += length;
                }
            }
            return string.Format("{0:0.0}", Math.Round(meters / 1000.0, 1));
        }

        /// <summary>
        /// Number of running lifts (code other than "0" and "2"), e.g. "3".
        /// </summary>
        public string Get_Lifts()
        {
            if (this.Loc_lifts == null || this.Loc_lifts.Lift == null)
                return "0";
            return this.Loc_lifts.Lift.Count(c => c != null && c.Status_code != "0" && c.Status_code != "2").ToString();
        }

        /// <summary>
        /// The first number in a server string, "28 °C" gives 28 and "1,2" gives 1.2; null when
        /// there is none.
        /// </summary>
        static double? ParseNumber(string text)
        {
            if (string.IsNullOrEmpty(text))
                return null;
            Match m = Regex.Match(text, @"-?\d+([.,]\d+)?");
            double value;
            if (m.Success && double.TryParse(m.Value.Replace(",", "."), NumberStyles.Float, Parametre.CI, out value))
                return value;
            return null;
        }

        static string FormatRange(double min, double max)
        {
            if (min == max)
                return min.ToString("0.#", Parametre.CI);
            return min.ToString("0.#", Parametre.CI) + " - " + max.ToString("0.#", Parametre.CI);
        }
    }
}
