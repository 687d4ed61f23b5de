using UnityEngine;

namespace com.torvinex.prefs.unity
{
    /// <summary>
    /// IPrefsStorage kept in Unity's PlayerPrefs.
    /// </summary>
    public class UnityPlayerPrefsStorage : IPrefsStorage
    {
        /// <summary>
        /// Gets the int stored under the key in PlayerPrefs.
        /// </summary>
        /// <returns>The stored value, or defaultValue when the key holds none.</returns>
        public int GetInt(string key, int defaultValue)
        {
            return PlayerPrefs.GetInt(key, defaultValue);
        }

        /// <summary>
        /// Stores an int under the key in PlayerPrefs.
        /// </summary>
        public void SetInt(string key, int value)
        {
            PlayerPrefs.SetInt(key, value);
        }
    }
}
