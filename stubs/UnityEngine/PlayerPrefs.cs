// Stand-in for the Unity engine: preferences kept in memory.
using System.Collections.Generic;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, object> values = new Dictionary<string, object>();

        public static void SetInt(string key, int value) { values[key] = value; }
        public static int GetInt(string key, int defaultValue = 0) { return Get(key, defaultValue); }
        public static bool HasKey(string key) { return values.ContainsKey(key); }
        public static void DeleteAll() { values.Clear(); }

        static T Get<T>(string key, T defaultValue)
        {
            return values.TryGetValue(key, out object value) && value is T typed ? typed : defaultValue;
        }
    }
}
