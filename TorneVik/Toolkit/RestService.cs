using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;
using Newtonsoft.Json;

namespace TorneVik.Toolkit
{
    /// <summary>
    /// Reads the current weather (OpenWeatherMap's /data/2.5/weather answer).
    /// </summary>
    public class RestService
    {
        static readonly HttpClient client = new HttpClient() { Timeout = System.TimeSpan.FromSeconds(30) };

        /// <summary>
        /// GETs the url and reads the answer. A failed request or a status other than success
        /// throws, so the caller reports it.
        /// </summary>
        public async Task<CurrentWeather> GetResponse(string url)
        {
            using (HttpResponseMessage response = await client.GetAsync(url).ConfigureAwait(false))
            {
                response.EnsureSuccessStatusCode();
                string json = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
                return JsonConvert.DeserializeObject<CurrentWeather>(json);
            }
        }
    }

    /// <summary>
    /// Current weather: {"weather":[{"main":"Clouds"}],"main":{"temp":4.5}}. Names are the
    /// service's own.
    /// </summary>
    public class CurrentWeather
    {
        public List<CurrentWeatherCondition> weather { get; set; }
        public CurrentWeatherMain main { get; set; }
    }

    public class CurrentWeatherCondition
    {
        public string main { get; set; }
    }

    public class CurrentWeatherMain
    {
        public float temp { get; set; }
    }
}
