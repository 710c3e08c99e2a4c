using System;
using System.Collections.Generic;
using System.Globalization;
using System.Net.Http;
using System.Threading.Tasks;
using Newtonsoft.Json;
using TorneVik.Toolkit;

namespace TorneVik
{
    /// <summary>
    /// The backend's location api: the water parks nearest a point.
    /// </summary>
    public static class LocInfo
    {
        /// <summary>
        /// One water park of the nearest list, with its distance in km from the asked point.
        /// </summary>
        public class ListItemAquapark : ViewModelBase
        {
            //objekt ListItemAquapark
            /*
             * id - identifikator strediska
             * name - nazov strediska
             * lat - zemepisna sirka
             * lon - zemepisna dlzka
             * distance - vzdialenost v km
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

            double _Lat;
            public double Lat
            {
                get { return _Lat; }
                set { SetProperty(ref _Lat, value); }
            }

            double _Lon;
            public double Lon
            {
                get { return _Lon; }
                set { SetProperty(ref _Lon, value); }
            }

            double _Distance;
            public double Distance
            {
                get { return _Distance; }
                set { SetProperty(ref _Distance, value); }
            }
        }

        public static class ClsAPILocInfo
        {
            static readonly HttpClient client = new HttpClient();

            /// <summary>
            /// Asks Parametre.ServerUrl + "/api/" + apiMethod. The first half of pParams are the
            /// query names, the second half their values in the same order; numbers are sent in
            /// the invariant culture. Returns null on any failure.
            /// </summary>
            public static async Task<List<ListItemAquapark>> GetAquapark(string httpMethod, string apiMethod, List<object> pParams)
            {
                try
                {
                    int count = pParams.Count / 2;
                    List<string> query = new List<string>();
                    for (int i = 0; i < count; i++)
                    {
                        object value = pParams[count + i];
                        string text = value is IFormattable f ? f.ToString(null, CultureInfo.InvariantCulture) : value?.ToString();
                        query.Add(Uri.EscapeDataString(pParams[i].ToString()) + "=" + Uri.EscapeDataString(text ?? ""));
                    }

                    string url = Parametre.ServerUrl + "/api/" + apiMethod + "?" + string.Join("&", query);
                    using (HttpResponseMessage response = await client.SendAsync(new HttpRequestMessage(new HttpMethod(httpMethod), url)).ConfigureAwait(false))
                    {
                        if (!response.IsSuccessStatusCode)
                            return null;

                        string json = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
                        return JsonConvert.DeserializeObject<List<ListItemAquapark>>(json);
                    }
                }
                catch
                {
                    return null;
                }
            }
        }
    }
}
