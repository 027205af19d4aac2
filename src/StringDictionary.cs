/*
 * A ScriptableObject asset that maps string keys to string values through a serialized list of
 * pairs.
 */
using System.Collections.Generic;
using UnityEngine;

[CreateAssetMenu(menuName = "Utilities/String Dictionary")]
public class StringDictionary : ScriptableObject
{
    [System.Serializable]
    public class ItemKeyValuePair
    {
        public string Key;
        public string Value;
    }

    public List<ItemKeyValuePair> _Dictionary;

    public string this[string key]
    {
        get
        {
            // A linear search: the first pair with an equal key wins, and a missing key returns
            // null.
            foreach (var item in _Dictionary) {
                if (item.Key == key) {
                    return item.Value;
                }
            }
            return null;
        }
    }
}
