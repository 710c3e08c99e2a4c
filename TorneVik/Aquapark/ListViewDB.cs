using System;
using System.Collections.Generic;
using System.Linq;

namespace TorneVik
{
    /// <summary>
    /// The rows of the nearest list as they are on screen.
    /// </summary>
    public static class ListViewDB
    {
        // ktory zoznam volania spracuvaju (GlobalResources.AQUAPARK_LIST)
        public static int _ListViewIdentifier;

        /// <summary>
        /// The water parks on screen, nearest first; empty until the service first answers.
        /// </summary>
        public static List<LocInfo.ListItemAquapark> Aquapark_list = new List<LocInfo.ListItemAquapark>();

        /// <summary>
        /// Sets each stored row's distance (great-circle, km) from the given point.
        /// </summary>
        public static void RefreshData(double geoLong, double geoLat)
        {
            if (_ListViewIdentifier != GlobalResources.AQUAPARK_LIST)
                return;

            foreach (LocInfo.ListItemAquapark item in Aquapark_list)
            {
                double dLat = (item.Lat - geoLat) * Math.PI / 180;
                double dLon = (item.Lon - geoLong) * Math.PI / 180;
                double a = Math.Sin(dLat / 2) * Math.Sin(dLat / 2)
                    + Math.Cos(geoLat * Math.PI / 180) * Math.Cos(item.Lat * Math.PI / 180) * Math.Sin(dLon / 2) * Math.Sin(dLon / 2);
                item.Distance = 6371 * 2 * Math.Atan2(Math.Sqrt(a), Math.Sqrt(1 - a));
            }
        }

        /// <summary>
        /// Null when the rows on screen hold other ids than newList, or the same ids in the same
        /// order; else the position in newList of each row on screen. When the ids are the same
        /// the rows on screen take newList's values.
        /// </summary>
        public static List<int> CheckDataDifference(List<LocInfo.ListItemAquapark> newList)
        {
            if (_ListViewIdentifier != GlobalResources.AQUAPARK_LIST || newList == null)
                return null;

            List<string> shownIds = Aquapark_list.Select(s => s.Id).ToList();
            List<string> newIds = newList.Select(s => s.Id).ToList();
            // Ids that repeat or differ mean other rows: the caller shows newList as it is.
            if (newIds.Distinct().Count() != newIds.Count || !shownIds.OrderBy(s => s).SequenceEqual(newIds.OrderBy(s => s)))
                return null;

            List<int> positions = shownIds.Select(id => newIds.IndexOf(id)).ToList();
            for (int i = 0; i < positions.Count; i++)
            {
                LocInfo.ListItemAquapark shown = Aquapark_list[i];
                LocInfo.ListItemAquapark item = newList[positions[i]];
                shown.Name = item.Name;
                shown.Lat = item.Lat;
                shown.Lon = item.Lon;
                shown.Distance = item.Distance;
            }

            if (positions.Select((p, i) => p == i).All(same => same))
                return null;

            return positions;
        }
    }
}
