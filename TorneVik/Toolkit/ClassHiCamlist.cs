/*
 * Three bindable data holders describe a camera's latest media. Last_Image keeps the date, link,
 * temperature and pixel size of the newest picture, Last_Video keeps the date and link of the
 * newest video, and HiMedia groups one of each. Every setter goes through SetProperty of
 * ViewModelBase, and all values stay as the raw text they were given, with no parsing here.
 */
namespace TorneVik.Toolkit
{
    public class Last_Image : ViewModelBase
    {
        /*datetime - datum posledneho snimka
        * link - link posledneho snimka
        * temp - teplota 
        * width - sirka
        * height - vyska
        */
        string _Datetime;
        public string Datetime
        {
            get { return _Datetime; }
            set { SetProperty(ref _Datetime, value); }
        }

        string _Temp;
        public string Temp
        {
            get { return _Temp; }
            set { SetProperty(ref _Temp, value); }
        }

        string _Width;
        public string Width
        {
            get { return _Width; }
            set { SetProperty(ref _Width, value); }
        }

        string _Height;
        public string Height
        {
            get { return _Height; }
            set { SetProperty(ref _Height, value); }
        }

        string _Link;
        public string Link
        {
            get { return _Link; }
            set { SetProperty(ref _Link, value); }
        }

    }

    public class Last_Video : ViewModelBase
    {
        /*datetime - datum posledneho videa
        * link - link posledneho videa
        */

        string _Datetime;
        public string Datetime
        {
            get { return _Datetime; }
            set { SetProperty(ref _Datetime, value); }
        }

        string _Link;
        public string Link
        {
            get { return _Link; }
            set { SetProperty(ref _Link, value); }
        }

    }
    /// <summary>
    /// Either part may be null. HiCam.Datum prefers the video's date and falls back to the image's
    /// date, and HiCam.Get_Camera reads only the image link.
    /// </summary>
    public class HiMedia : ViewModelBase
    {
        /*last_image - posledny snimok
        * last_video - posledne video
        */

        Last_Image _Last_image;
        public Last_Image Last_image
        {
            get { return _Last_image; }
            set { SetProperty(ref _Last_image, value); }
        }

        Last_Video _Last_video;
        public Last_Video Last_video
        {
            get { return _Last_video; }
            set { SetProperty(ref _Last_video, value); }
        }

    }
}
