// Stand-in for the Unity engine, not Unity itself: PlayerPrefs kept in a plain text file,
// one "key<TAB>type<TAB>value" a line, in Application.persistentDataPath.
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        static Dictionary<string, object> values;

        static string FilePath
        {
            get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt"); }
        }

        static Dictionary<string, object> Values
        {
            get
            {
                if (values == null)
                {
                    values = new Dictionary<string, object>();
                    if (File.Exists(FilePath))
                    {
                        foreach (string line in File.ReadAllLines(FilePath))
                        {
                            string[] parts = line.Split('\t');
                            if (parts.Length < 3)
                            {
                                continue;
                            }
                            if (parts[1] == "int")
                            {
                                values[parts[0]] = int.Parse(parts[2], CultureInfo.InvariantCulture);
                            }
                            else if (parts[1] == "float")
                            {
                                values[parts[0]] = float.Parse(parts[2], CultureInfo.InvariantCulture);
                            }
                            else
                            {
                                values[parts[0]] = parts[2];
                            }
                        }
                    }
                }
                return values;
            }
        }

        /// <summary>
        /// Unity has no such member; clearing the cache makes the next access read the file again.
        /// </summary>
        internal static void Reload()
        {
            values = null;
        }

        public static void SetInt(string key, int value)
        {
            Values[key] = value;
        }

        public static void SetFloat(string key, float value)
        {
            Values[key] = value;
        }

        public static void SetString(string key, string value)
        {
            Values[key] = value;
        }

        public static int GetInt(string key, int defaultValue = 0)
        {
            object value;
            return Values.TryGetValue(key, out value) && value is int ? (int)value : defaultValue;
        }

        public static float GetFloat(string key, float defaultValue = 0f)
        {
            object value;
            return Values.TryGetValue(key, out value) && value is float ? (float)value : defaultValue;
        }

        public static string GetString(string key, string defaultValue = "")
        {
            object value;
            return Values.TryGetValue(key, out value) && value is string ? (string)value : defaultValue;
        }

        public static bool HasKey(string key)
        {
            return Values.ContainsKey(key);
        }

        /// <summary>
        /// Only this method writes the file here, while Unity also writes the preferences on its
        /// own when the application quits.
        /// </summary>
        public static void Save()
        {
            var lines = new List<string>();
            foreach (KeyValuePair<string, object> pair in Values)
            {
                string type = pair.Value is int ? "int" : pair.Value is float ? "float" : "string";
                lines.Add(pair.Key + "\t" + type + "\t" + string.Format(CultureInfo.InvariantCulture, "{0}", pair.Value));
            }
            File.WriteAllLines(FilePath, lines);
        }
    }
}
