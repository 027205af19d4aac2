/*
 * Stores byte arrays in Unity PlayerPrefs as Base64 strings, while Load also returns bytes for
 * keys holding an int, float or plain string.
 */
using System;
using System.Text;
using UnityEngine;

namespace LORVIRA
{
    public class UnityPlayerPrefs : IPrefs
    {
        public void DeleteKey(string key)
        {
            PlayerPrefs.DeleteKey(key);
        }
        
        public bool HasKey(string key)
        {
            return PlayerPrefs.HasKey(key);
        }

        public byte[] Load(string key)
        {
            if (!PlayerPrefs.HasKey(key))
            {
                return null;
            }

            // int.MinValue is the not-an-int sentinel, so a stored int equal to it is not returned
            // here and falls through to the later reads.
            var saveInt = PlayerPrefs.GetInt(key, int.MinValue);
            if (saveInt != int.MinValue)
            {
                return BitConverter.GetBytes(saveInt);
            }

            var saveFloat = PlayerPrefs.GetFloat(key, float.MinValue);
            if (!Mathf.Approximately(saveFloat, float.MinValue))
            {
                return BitConverter.GetBytes(saveFloat);
            }
            
            var saveBytes = PlayerPrefs.GetString(key, null);
            if (string.IsNullOrEmpty(saveBytes))
            {
                return null;
            }

            // Base64 decodes to at most three quarters of its length, so this buffer always fits;
            // the written count trims it below.
            var result = new byte[saveBytes.Length * 10];
            if (Convert.TryFromBase64String(saveBytes, result, out var writted))
            {
                var bytes = new byte[writted];
                Array.Copy(result, bytes, writted);
                return bytes;
            }
            else
            {
                // A string that is not Base64 is returned as its UTF-8 bytes.
                return Encoding.UTF8.GetBytes(saveBytes);
            }
        }
        
        public void Save(string key, byte[] value)
        {
            PlayerPrefs.SetString(key, Convert.ToBase64String(value));
            PlayerPrefs.Save();
        }
    }
}
