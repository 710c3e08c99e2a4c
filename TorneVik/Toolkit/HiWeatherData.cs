using System;
using System.Collections.Generic;

namespace TorneVik.Toolkit
{
    /// <summary>
    /// Forecast answer of the backend's weather service: one entry a day, today first.
    /// </summary>
    public class HiWeatherData : ViewModelBase
    {
        /*
         * date - cas vytvorenia predpovede
         * hiweathers - predpoved po dnoch
         */
        DateTime _Date;
        public DateTime Date
        {
            get { return _Date; }
            set { SetProperty(ref _Date, value); }
        }

        List<HiWeather> _HiWeathers;
        public List<HiWeather> HiWeathers
        {
            get { return _HiWeathers; }
            set { SetProperty(ref _HiWeathers, value); }
        }
    }

    /// <summary>
    /// One day of the forecast; Icon names the image "pocasie" + Icon + ".png".
    /// </summary>
    public class HiWeather : ViewModelBase
    {
        /*
         * temperature - teplota
         * icon - kod ikony pocasia
         */
        double _Temperature;
        public double Temperature
        {
            get { return _Temperature; }
            set { SetProperty(ref _Temperature, value); }
        }

        string _Icon;
        public string Icon
        {
            get { return _Icon; }
            set { SetProperty(ref _Icon, value); }
        }
    }
}
