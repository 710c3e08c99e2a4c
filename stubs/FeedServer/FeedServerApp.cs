// Stand-in for the app's backend (winter and summer feeds, weather forecast, water parks near a
// point) and for OpenWeatherMap's current weather. Every answer is computed from the files in
// data/ and the request; dates in the feeds are stored as day offsets and filled in as it answers.
using System.Globalization;
using System.Text.Json.Nodes;
using System.Text.RegularExpressions;

namespace FeedServer
{
    public static class FeedServerApp
    {
        static readonly CultureInfo CI = CultureInfo.InvariantCulture;

        // "@day+3" -> yyyyMMdd, "@day-1 10:15" -> that day and time, "@time-0:01:30" -> now minus that.
        static readonly Regex DayOffset = new Regex("\"@day([+-]\\d+)(?: (\\d{1,2}):(\\d{2}))?\"");
        static readonly Regex TimeOffset = new Regex("\"@time-(\\d+):(\\d{2}):(\\d{2})\"");

        public static WebApplication Build(string[] args)
        {
            WebApplicationBuilder builder = WebApplication.CreateBuilder(new WebApplicationOptions { Args = args, ContentRootPath = AppContext.BaseDirectory });
            if (string.IsNullOrEmpty(builder.Configuration["urls"]))
            {
                builder.WebHost.UseUrls("http://127.0.0.1:5000");
            }
            builder.Services.ConfigureHttpJsonOptions(o => o.SerializerOptions.PropertyNamingPolicy = null);

            WebApplication app = builder.Build();
            string data = Path.Combine(AppContext.BaseDirectory, "data");

            app.MapPost("/feed/winter", (HttpRequest request) => Feed("winter", request, app.Configuration, data));
            app.MapPost("/feed/summer", (HttpRequest request) => Feed("summer", request, app.Configuration, data));

            app.MapPost("/weather", async (HttpRequest request) =>
            {
                IFormCollection form = await ReadForm(request);
                if (!TryParse(form["lat"], out double lat) || !TryParse(form["lon"], out double lon))
                {
                    return Results.BadRequest();
                }
                JsonNode place = Nearest(data, lat, lon);
                return Results.Json(new
                {
                    Date = DateTime.Now,
                    HiWeathers = place["Forecast"].AsArray().Select(d => new { Temperature = (double)d["Temperature"], Icon = (string)d["Icon"] })
                });
            });

            app.MapGet("/data/2.5/weather", (HttpRequest request) =>
            {
                // Any non-empty appid is accepted here, whereas OpenWeatherMap also answers 401
                // for a key it does not know.
                if (string.IsNullOrEmpty(request.Query["appid"]))
                {
                    return Results.Json(new { cod = 401, message = "Invalid API key." }, statusCode: 401);
                }
                if (!TryParse(request.Query["lat"], out double lat) || !TryParse(request.Query["lon"], out double lon))
                {
                    return Results.Json(new { cod = "400", message = "wrong latitude or longitude" }, statusCode: 400);
                }
                // The conditions come from whichever place in data/weather.json lies nearest,
                // however far away it is, not from live observations. The reply holds only coord,
                // the weather entries' main and description, main.temp, name and cod.
                // OpenWeatherMap sends more fields, such as an id and icon in each weather entry
                // and humidity and pressure under main.
                JsonNode place = Nearest(data, lat, lon);
                JsonNode current = place["Current"];
                double celsius = (double)current["Temp"];
                string units = request.Query["units"];
                double temp = units == "metric" ? celsius : units == "imperial" ? celsius * 9 / 5 + 32 : celsius + 273.15;
                return Results.Json(new
                {
                    coord = new { lon, lat },
                    weather = new[] { new { main = (string)current["Main"], description = (string)current["Description"] } },
                    main = new { temp = Math.Round(temp, 2) },
                    name = (string)place["Name"],
                    cod = 200
                });
            });

            app.MapGet("/api/locationsummeraquapark", (HttpRequest request) =>
            {
                if (!TryParse(request.Query["lon"], out double lon) || !TryParse(request.Query["lat"], out double lat))
                {
                    return Results.BadRequest();
                }
                JsonNode feed = JsonNode.Parse(File.ReadAllText(Path.Combine(data, "summer.sk.json")));
                var parks = feed["Strediska"].AsArray()
                    .Where(s => s["Loc_pools"] != null && s["Loc_info"]?["GPS_position"] != null)
                    .Select(s =>
                    {
                        string[] position = ((string)s["Loc_info"]["GPS_position"]).Split('x');
                        TryParse(position[0], out double parkLon);
                        TryParse(position[1], out double parkLat);
                        return new { Id = (string)s["Id"], Name = (string)s["Name"], Lat = parkLat, Lon = parkLon, Km = Distance(lat, lon, parkLat, parkLon) };
                    })
                    .OrderBy(p => p.Km)
                    .Select(p => new { p.Id, p.Name, p.Lat, p.Lon, Distance = Math.Round(p.Km, 1) });
                return Results.Json(parks);
            });

            return app;
        }

        /// <summary>
        /// 401 unless the form's username and password are the season's account from the
        /// settings; else data/season.lang.json, or data/season.sk.json when that language has no
        /// file.
        /// </summary>
        static async Task<IResult> Feed(string season, HttpRequest request, IConfiguration config, string data)
        {
            IFormCollection form = await ReadForm(request);
            string username = config["Accounts:" + season + ":Username"];
            string password = config["Accounts:" + season + ":Password"];
            if (string.IsNullOrEmpty(username) || form["username"] != username || form["password"] != password)
            {
                return Results.Unauthorized();
            }

            string lang = form["lang"].ToString().ToLowerInvariant();
            string file = Path.Combine(data, season + "." + lang + ".json");
            if (!Regex.IsMatch(lang, "^[a-z]{2}$") || !File.Exists(file))
            {
                file = Path.Combine(data, season + ".sk.json");
            }
            return Results.Text(Dates(File.ReadAllText(file), DateTime.Now), "application/json; charset=utf-8");
        }

        static string Dates(string text, DateTime now)
        {
            text = DayOffset.Replace(text, m =>
            {
                DateTime day = now.Date.AddDays(int.Parse(m.Groups[1].Value, CI));
                if (!m.Groups[2].Success)
                {
                    return "\"" + day.ToString("yyyyMMdd", CI) + "\"";
                }
                DateTime time = day.AddHours(int.Parse(m.Groups[2].Value, CI)).AddMinutes(int.Parse(m.Groups[3].Value, CI));
                return "\"" + time.ToString("yyyy-MM-dd HH:mm:ss", CI) + "\"";
            });
            return TimeOffset.Replace(text, m =>
            {
                TimeSpan ago = new TimeSpan(int.Parse(m.Groups[1].Value, CI), int.Parse(m.Groups[2].Value, CI), int.Parse(m.Groups[3].Value, CI));
                return "\"" + (now - ago).ToString("yyyy-MM-dd HH:mm:ss", CI) + "\"";
            });
        }

        static async Task<IFormCollection> ReadForm(HttpRequest request)
        {
            return request.HasFormContentType ? await request.ReadFormAsync() : FormCollection.Empty;
        }

        static bool TryParse(string text, out double value)
        {
            return double.TryParse((text ?? "").Replace(",", "."), NumberStyles.Float, CI, out value);
        }

        /// <summary>
        /// The place of data/weather.json nearest to the point.
        /// </summary>
        static JsonNode Nearest(string data, double lat, double lon)
        {
            JsonNode weather = JsonNode.Parse(File.ReadAllText(Path.Combine(data, "weather.json")));
            return weather["Places"].AsArray().OrderBy(p => Distance(lat, lon, (double)p["Lat"], (double)p["Lon"])).First();
        }

        /// <summary>
        /// Great-circle distance in km (haversine, mean Earth radius 6371 km).
        /// </summary>
        static double Distance(double lat1, double lon1, double lat2, double lon2)
        {
            double r = Math.PI / 180;
            double a = Math.Pow(Math.Sin((lat2 - lat1) * r / 2), 2) + Math.Cos(lat1 * r) * Math.Cos(lat2 * r) * Math.Pow(Math.Sin((lon2 - lon1) * r / 2), 2);
            return 2 * 6371.0 * Math.Asin(Math.Sqrt(a));
        }
    }
}
