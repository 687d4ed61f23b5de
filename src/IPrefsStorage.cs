namespace com.torvinex.prefs
{
    /// <summary>
    /// Key-value storage whose values are kept across starts of the game.
    /// </summary>
    public interface IPrefsStorage
    {
        /// <summary>
        /// Gets the int stored under the key.
        /// </summary>
        /// <returns>The stored value, or defaultValue when the key holds none.</returns>
        int GetInt(string key, int defaultValue);

        /// <summary>
        /// Stores an int under the key.
        /// </summary>
        void SetInt(string key, int value);
    }
}
