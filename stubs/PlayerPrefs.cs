// Stand-in for Unity's UnityEngine.PlayerPrefs: the Unity engine is not rebuilt. The values live
// in this process only, where Unity keeps them on the device across starts.
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// In-process stand-in for Unity's player preferences.
    /// </summary>
    public static class PlayerPrefs
    {
        private static readonly Dictionary<string, int> ints = new Dictionary<string, int>();

        /// <summary>
        /// Gets the int stored under the key, or defaultValue when it holds none.
        /// </summary>
        public static int GetInt(string key, int defaultValue)
        {
            int value;
            return ints.TryGetValue(key, out value) ? value : defaultValue;
        }

        /// <summary>
        /// Stores an int under the key.
        /// </summary>
        public static void SetInt(string key, int value)
        {
            ints[key] = value;
        }

        /// <summary>
        /// Removes every stored value.
        /// </summary>
        public static void DeleteAll()
        {
            ints.Clear();
        }
    }
}
