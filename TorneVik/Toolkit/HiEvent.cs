/*
 * HiEvent holds one calendar event whose start and end dates are strings, with year, month and day
 * in the first eight characters. Date_max picks the date to use, Date_span formats the range for
 * display, and Date_sort turns the chosen date into a DateTime for ordering. All three read those
 * character positions.
 */
using System;

namespace TorneVik.Toolkit
{
    public class HiEvent : ViewModelBase
    {
        //objektHiEvent
        /*
         * id - identifikator EventCalender
         * date_start - datum zaciatok eventu
         * date_end - datum koniec eventu
         * place - miesto konania
         * description - popis
         * loc_id - identifikator Location info
         */

        string _Id;
        public string Id
        {
            get { return _Id; }
            set { SetProperty(ref _Id, value); }
        }

        string _Date_start;
        public string Date_start
        {
            get { return _Date_start; }
            set { SetProperty(ref _Date_start, value); }
        }

        string _Date_end;
        public string Date_end
        {
            get { return _Date_end; }
            set { SetProperty(ref _Date_end, value); }
        }

        string _Place;
        public string Place
        {
            get { return _Place; }
            set { SetProperty(ref _Place, value); }
        }


        string _Description;
        public string Description
        {
            get { return _Description; }
            set { SetProperty(ref _Description, value); }
        }

        string _Loc_Id;
        public string Loc_Id
        {
            get { return _Loc_Id; }
            set { SetProperty(ref _Loc_Id, value); }
        }
        public string PlaceUpper
        {
            get
            {
                return this.Place.ToUpper();
            }
        }

        /// <summary>
        /// Returns the end date when one is set, otherwise the start date, so a one-day event sorts
        /// by its start.
        /// </summary>
        public string Date_max
        {
            get
            {
                if (Date_end == null)
                    return Date_start;
                else
                    return Date_end;
            }
        }

        /// <summary>
        /// Takes characters 6-7, 4-5 and 0-3 and writes them as day.month.year. When there is an
        /// end date, it adds " - " and the end date in the same form.
        /// </summary>
        public string Date_span
        {
            get {
                if (Date_end == null)
                    return Date_start.Substring(6, 2) + "." + Date_start.Substring(4, 2) + "." + Date_start.Substring(0, 4);
                else
                    return Date_start.Substring(6, 2) + "." + Date_start.Substring(4, 2) + "." + Date_start.Substring(0, 4) + " - " + Date_end.Substring(6, 2) + "." + Date_end.Substring(4, 2) + "." + Date_end.Substring(0, 4);
            }
        }

        public DateTime Date_sort
        {
            // Uses 23:59:59 so the event counts until the end of its last day. int.Parse throws if
            // those characters are not digits.
            get { return new DateTime(int.Parse(Date_max.Substring(0, 4)), int.Parse(Date_max.Substring(4, 2)), int.Parse(Date_max.Substring(6, 2)), 23, 59, 59); }
        }

    }
}
