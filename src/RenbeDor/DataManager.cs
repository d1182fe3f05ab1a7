/*
 * Keeps the user's values in PlayerPrefs behind one instance made on first use. Each call goes
 * straight to PlayerPrefs, with no copy kept here, so a get returns whatever was last set under
 * that key.
 */
using UnityEngine;

namespace RenbeDor
{
    /// <summary>
    /// The user's saved values, kept in PlayerPrefs.
    /// </summary>
    public class DataManager
    {
        private static DataManager dataM = null;
        public static DataManager Instance
        {
            get
            {
                if (dataM == null)
                {
                    // The instance is made lazily, on the first read of Instance.
                    dataM = new DataManager();
                }
                return dataM;
            }
        }

        public string GetString(string key)
        {
            return PlayerPrefs.GetString(key);
        }

        public int GetInt(string key)
        {
            // A key never saved gives PlayerPrefs' default of 0.
            return PlayerPrefs.GetInt(key);
        }

        public void SaveString(string key, string value)
        {
            PlayerPrefs.SetString(key, value);
        }

        public void SaveInt(string key, int value)
        {
            PlayerPrefs.SetInt(key, value);
        }
    }
}
