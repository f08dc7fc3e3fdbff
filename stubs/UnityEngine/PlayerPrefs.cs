// Stand-in for UnityEngine.PlayerPrefs: kept as lines "key<TAB>type<TAB>value" in a file in a
// folder that the player and the tests set (default save/ in the working folder).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        static string folder = "save";
        static Dictionary<string, object> values;

        public static string Folder
        {
            get { return folder; }
            set { folder = value; values = null; }
        }
        static string FilePath { get { return System.IO.Path.Combine(folder, "prefs.txt"); } }

        static Dictionary<string, object> Values
        {
            get
            {
                if (values != null) return values;
                values = new Dictionary<string, object>();
                if (!File.Exists(FilePath)) return values;
                foreach (string line in File.ReadAllLines(FilePath))
                {
                    string[] p = line.Split(new char[] { '\t' }, 3);
                    string v = p[2];
                    if (p[1] == "i") values[p[0]] = int.Parse(v, CultureInfo.InvariantCulture);
                    else values[p[0]] = v;
                }
                return values;
            }
        }

        public static int GetInt(string key) { return GetInt(key, 0); }
        public static int GetInt(string key, int defaultValue) { object v; return Values.TryGetValue(key, out v) && v is int ? (int)v : defaultValue; }
        public static string GetString(string key, string defaultValue) { object v; return Values.TryGetValue(key, out v) && v is string ? (string)v : defaultValue; }
        public static void SetInt(string key, int value) { Values[key] = value; Save(); }
        public static void SetString(string key, string value) { Values[key] = value; Save(); }
        public static void DeleteAll() { Values.Clear(); Save(); }
        public static bool HasKey(string key) { return Values.ContainsKey(key); }

        public static void Save()
        {
            Directory.CreateDirectory(folder);
            List<string> lines = new List<string>();
            foreach (KeyValuePair<string, object> kv in Values)
            {
                string t = kv.Value is int ? "i" : "s";
                string v = Convert.ToString(kv.Value, CultureInfo.InvariantCulture);
                lines.Add(kv.Key + "\t" + t + "\t" + v);
            }
            File.WriteAllLines(FilePath, lines);
        }

        /// <summary>Every key and value, sorted by key, for the player's prefs command.</summary>
        public static SortedDictionary<string, object> All() { return new SortedDictionary<string, object>(Values, StringComparer.Ordinal); }
    }
}
