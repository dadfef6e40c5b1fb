// Stand-in for UnityEngine.PlayerPrefs: ints, floats and strings by key, kept in the file that
// the setting PLAYERPREFS_FILE names (else one in the user's data folder), one "type<TAB>key<TAB>
// value" line each. Save writes the file; so does quitting the application.
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        static Dictionary<string, object> s_values;
        static string s_file;

        static string FilePath()
        {
            string file = System.Environment.GetEnvironmentVariable("PLAYERPREFS_FILE");
            if (!string.IsNullOrEmpty(file)) return file;
            string folder = System.Environment.GetFolderPath(System.Environment.SpecialFolder.LocalApplicationData);
            return Path.Combine(folder, "PlaneShooter", "playerprefs.txt");
        }

        static Dictionary<string, object> Values()
        {
            string file = FilePath();
            // Unity keeps one store. Here, a change of PLAYERPREFS_FILE between calls drops the
            // values held in memory, unsaved ones too, and reads the new file.
            if (s_values != null && file == s_file) return s_values;
            s_file = file;
            s_values = new Dictionary<string, object>();
            if (!File.Exists(file)) return s_values;
            foreach (string line in File.ReadAllLines(file))
            {
                string[] f = line.Split('\t');
                if (f.Length != 3) continue;
                if (f[0] == "i") s_values[f[1]] = int.Parse(f[2], CultureInfo.InvariantCulture);
                else if (f[0] == "f") s_values[f[1]] = float.Parse(f[2], CultureInfo.InvariantCulture);
                else s_values[f[1]] = f[2];
            }
            return s_values;
        }

        public static int GetInt(string key) { return Values().TryGetValue(key, out object v) && v is int i ? i : 0; }
        public static float GetFloat(string key) { return Values().TryGetValue(key, out object v) && v is float f ? f : 0f; }
        public static string GetString(string key) { return Values().TryGetValue(key, out object v) && v is string s ? s : ""; }
        public static void SetInt(string key, int value) { Values()[key] = value; }
        public static void SetFloat(string key, float value) { Values()[key] = value; }
        public static void SetString(string key, string value) { Values()[key] = value; }

        public static void Save()
        {
            List<string> lines = new List<string>();
            foreach (KeyValuePair<string, object> kv in Values())
            {
                string type = kv.Value is int ? "i" : kv.Value is float ? "f" : "s";
                lines.Add(type + "\t" + kv.Key + "\t" + System.Convert.ToString(kv.Value, CultureInfo.InvariantCulture));
            }
            Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(s_file)));
            File.WriteAllLines(s_file, lines);
        }
    }
}
