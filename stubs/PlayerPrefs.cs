// Stand-in for PreviewLabs.PlayerPrefs (a saved-preferences library): a small working replacement
// that keeps every key in memory and writes them all, one "key=value" a line, to playerprefs.txt in
// Application.persistentDataPath on Flush; the file is read back at the first use.
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;

namespace PreviewLabs
{
    public static class PlayerPrefs
    {
        static Dictionary<string, string> values;
        static string file;

        static Dictionary<string, string> Values
        {
            get
            {
                var path = Path.Combine(Application.persistentDataPath, "playerprefs.txt");
                if (path == file) return values;
                file = path;
                values = new Dictionary<string, string>();
                if (File.Exists(path))
                    foreach (var line in File.ReadAllLines(path))
                        values[line.Substring(0, line.IndexOf('='))] = line.Substring(line.IndexOf('=') + 1);
                return values;
            }
        }

        static string Get(string key) { Values.TryGetValue(key, out var value); return value; }
        static void Set(string key, object value) { Values[key] = string.Format(CultureInfo.InvariantCulture, "{0}", value); }

        public static bool GetBool(string key, bool defaultValue) { var v = Get(key); return v == null ? defaultValue : bool.Parse(v); }
        public static int GetInt(string key, int defaultValue) { var v = Get(key); return v == null ? defaultValue : int.Parse(v, CultureInfo.InvariantCulture); }
        public static float GetFloat(string key, float defaultValue) { var v = Get(key); return v == null ? defaultValue : float.Parse(v, CultureInfo.InvariantCulture); }
        public static void SetBool(string key, bool value) { Set(key, value); }
        public static void SetInt(string key, int value) { Set(key, value); }
        public static void SetFloat(string key, float value) { Set(key, value); }

        public static void Flush()
        {
            var lines = Values.Select(p => p.Key + "=" + p.Value).ToList();
            File.WriteAllLines(file, lines);
        }
    }
}
