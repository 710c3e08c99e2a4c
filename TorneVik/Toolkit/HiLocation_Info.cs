/*
 * HiLocation_Info holds a resort's general details, contact fields, description, GPS position and
 * distance as strings set through SetProperty. The GPS string packs both coordinates into one
 * value separated by 'x'. Lon and Lat split it through GetLonLat on each read, so map code gets
 * dot-decimal text without parsing it itself.
 */
using System;

namespace TorneVik.Toolkit
{
    public class HiLocation_Info : ViewModelBase
    {
        //objekt location_info
        /* Lastchange - cas poslednej zmeny
         * SeaLevel - nadmorská výška
         * Mail_address - Adresa
         *  Contact_phone - kontaktne cislo
         * Contact_email - email
         * Contact_fax
         * Contact_www
         * Desc_text
         * GPS_position
         * Distance
         */
        string _Lastchange;
        public string Lastchange
        {
            get { return _Lastchange; }
            set { SetProperty(ref _Lastchange, value); }
        }

        string _SeaLevel;
        public string SeaLevel
        {
            get { return _SeaLevel; }
            set { SetProperty(ref _SeaLevel, value); }
        }

        string _Mail_address;
        public string Mail_address
        {
            get { return _Mail_address; }
            set { SetProperty(ref _Mail_address, value); }
        }

        string _Contact_phone;
        public string Contact_phone
        {
            get { return _Contact_phone; }
            set { SetProperty(ref _Contact_phone, value); }
        }

        string _Contact_email;
        public string Contact_email
        {
            get { return _Contact_email; }
            set { SetProperty(ref _Contact_email, value); }
        }

        string _Contact_fax;
        public string Contact_fax
        {
            get { return _Contact_fax; }
            set { SetProperty(ref _Contact_fax, value); }
        }

        string _Contact_www;
        public string Contact_www
        {
            get { return _Contact_www; }
            set { SetProperty(ref _Contact_www, value); }
        }

        string _Desc_text;
        public string Desc_text
        {
            get { return _Desc_text; }
            set { SetProperty(ref _Desc_text, value); }
        }

        string _GPS_position;
        public string GPS_position
        {
            get { return _GPS_position; }
            set { SetProperty(ref _GPS_position, value); }
        }

        /// <summary>
        /// Kept as the text it was set to; nothing here computes it.
        /// </summary>
        string _Distance;
        public string Distance
        {
            get { return _Distance; }
            set { SetProperty(ref _Distance, value); }
        }

        /// <summary>
        /// Splits on 'x', takes part i and turns decimal commas into dots, so "1,5x2,25" gives
        /// "1.5" for index 0 and "2.25" for index 1. A null position or a missing part throws, and
        /// the method returns "0".
        /// </summary>
        public string GetLonLat (int i)
        {
            try
            {
                return GPS_position.Split('x')[i].Replace(",",".");
            }
            catch
            {
                return "0";
            }
        }

        /// <summary>
        /// Index 0 is read as longitude and index 1 as latitude, so the stored string must give
        /// longitude first.
        /// </summary>
        public string Lon { get {return GetLonLat(0); } }
        public string Lat { get { return GetLonLat(1); } }


    }
}
