// Stands in for the Unity engine's PlayerPrefs: kept in memory and, when the host names a file, read
// from it and written to it as plain text, one key a line: type letter, key and value, tab-separated.
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        private static Dictionary<string, object> s_values = new Dictionary<string, object>();
        private static string s_file;

        // Host API: names the file, and reads it when it exists
        public static void UseFile(string path)
        {
            s_file = path;
            s_values.Clear();
            if (!File.Exists(path))
            {
                return;
            }
            foreach (string line in File.ReadAllLines(path))
            {
                string[] parts = line.Split('\t', 3);
                if (parts.Length == 3)
                {
                    s_values[parts[1]] = parts[0] == "i" ? int.Parse(parts[2]) : parts[0] == "f" ? float.Parse(parts[2], CultureInfo.InvariantCulture) : parts[2];
                }
            }
        }

        public static int GetInt(string key, int defaultValue = 0)
        {
            return s_values.TryGetValue(key, out object value) && value is int i ? i : defaultValue;
        }

        public static float GetFloat(string key, float defaultValue = 0f)
        {
            return s_values.TryGetValue(key, out object value) && value is float f ? f : defaultValue;
        }

        public static string GetString(string key, string defaultValue = "")
        {
            return s_values.TryGetValue(key, out object value) && value is string s ? s : defaultValue;
        }

        public static void SetInt(string key, int value)
        {
            s_values[key] = value;
        }

        public static void SetFloat(string key, float value)
        {
            s_values[key] = value;
        }

        public static void SetString(string key, string value)
        {
            s_values[key] = value;
        }

        public static void DeleteAll()
        {
            s_values.Clear();
        }

        public static void Save()
        {
            // With no file named, Save keeps the values only in memory, unlike Unity, which writes
            // them to the platform's own preference storage.
            if (s_file == null)
            {
                return;
            }
            List<string> lines = new List<string>();
            foreach (KeyValuePair<string, object> pair in s_values)
            {
                string type = pair.Value is int ? "i" : pair.Value is float ? "f" : "s";
                lines.Add(type + "\t" + pair.Key + "\t" + string.Format(CultureInfo.InvariantCulture, "{0}", pair.Value));
            }
            File.WriteAllLines(s_file, lines);
        }
    }
}
