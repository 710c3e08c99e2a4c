using System.Collections.Generic;
using System.Linq;

namespace TorneVik
{
    /// <summary>
    /// Splits the summer Operation_code_days into its three weeks of seven day flags.
    /// </summary>
    public static class SummerList
    {
        /// <summary>
        /// "1,1,0,0,0,1,1,0,0,..." gives Skipping = flags 1-7, Parking = flags 8-14 and
        /// GastroOpen = flags 15-21. A week the text lacks gives an empty list; null or empty
        /// text gives three empty lists.
        /// </summary>
        public static ActiveDays SetActiveDays(string days)
        {
            List<string> flags = string.IsNullOrEmpty(days) ? new List<string>() : days.Split(',').Select(s => s.Trim()).ToList();
            return new ActiveDays
            {
                Skipping = flags.Take(7).ToList(),
                Parking = flags.Skip(7).Take(7).ToList(),
                GastroOpen = flags.Skip(14).Take(7).ToList()
            };
        }
    }

    /// <summary>
    /// The day flags ("1" open) of one summer location, Monday first.
    /// </summary>
    public class ActiveDays
    {
        /*
         * skipping - dni kupania (prvy tyzden)
         * parking - dni parkovania (druhy tyzden)
         * gastroopen - dni otvorenia gastro (treti tyzden)
         */
        public List<string> Skipping { get; set; }
        public List<string> Parking { get; set; }
        public List<string> GastroOpen { get; set; }
    }
}
