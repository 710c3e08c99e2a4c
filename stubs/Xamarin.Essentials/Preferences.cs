// Stand-in for the Xamarin.Essentials package: Preferences, string values only. They live in
// the device's file tornevik.preferences (a JSON object) in TORNEVIK_HOME, else the current
// directory; read on first use, written on each Set.
using System;
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;

namespace Xamarin.Essentials
{
    public static class Preferences
    {
        static readonly object gate = new object();
        static string path;
        static Dictionary<string, string> values;

        public static string Get(string key, string defaultValue)
        {
            lock (gate)
            {
                return Load().TryGetValue(key, out string value) ? value : defaultValue;
            }
        }

        public static void Set(string key, string value)
        {
            lock (gate)
            {
                // Like the real package, a null value removes the key.
                if (value == null)
                    Load().Remove(key);
                else
                    Load()[key] = value;
                Save();
            }
        }

        static Dictionary<string, string> Load()
        {
            if (values == null)
            {
                string home = Environment.GetEnvironmentVariable("TORNEVIK_HOME");
                path = Path.Combine(string.IsNullOrEmpty(home) ? Directory.GetCurrentDirectory() : home, "tornevik.preferences");
                values = File.Exists(path)
                    ? JsonConvert.DeserializeObject<Dictionary<string, string>>(File.ReadAllText(path)) ?? new Dictionary<string, string>()
                    : new Dictionary<string, string>();
            }
            return values;
        }

        static void Save()
        {
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllText(path, JsonConvert.SerializeObject(values, Formatting.Indented));
        }
    }
}
