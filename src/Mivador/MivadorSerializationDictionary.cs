/*
 * Lets Unity's serializer store a dictionary by copying it into parallel key and value lists
 * before serialization and rebuilding it from those lists afterwards. The generic class does the
 * round trip. The string-keyed subclasses fix the type arguments, and the string-to-string one
 * adds reading and incrementing of float values stored as text.
 */
using System.Linq;
using System.Collections.Generic;
using UnityEngine;

namespace Mivador{
    [System.Serializable]
    public class SerializationDictionary<TKey, TValue>
    : ISerializationCallbackReceiver
    {
        [SerializeField]
        protected List<TKey> keys;

        [SerializeField]
        protected List<TValue> values;
		protected Dictionary<TKey, TValue> target;

        public Dictionary<TKey, TValue> Dict{
            get{return target;}
        }

        public SerializationDictionary()
        {
        	target = new Dictionary<TKey, TValue>();
        }
        public SerializationDictionary(Dictionary<TKey, TValue> target)
        {
            // Keeps the given dictionary by reference, so Dict and the caller's reference see the
            // same changes until a deserialization replaces it.
            this.target = target;
        }

        public void OnBeforeSerialize()
        {
            keys = new List<TKey>(target.Keys);
            values = new List<TValue>(target.Values);
        }
        
        public void OnAfterDeserialize()
        {
            if(keys == null || values == null) return;
            // Pairs are matched by position, and any surplus in the longer list is ignored; 3 keys
            // and 2 values give a 2-entry dictionary. Add throws on a duplicate key.
            var count = Mathf.Min(keys.Count,values.Count);
            target = new Dictionary<TKey,TValue>(count);
            for (var i = 0; i < count; i++)
                target.Add(keys[i],values[i]);
        }
    }

    [System.Serializable]
    public class SerializationDictionaryStringString:SerializationDictionary<string,string>
    {
        public void IncreaseFloatProperty(string key , float delta)
        {
            if(string.IsNullOrEmpty(key))
                return;
            // A missing or unparsable value counts as 0, so adding 1 to "3.5" stores "4.5".
            // Parsing and ToString both use the current culture.
            Dict[key] = (FloatProperty(key,0f) + delta).ToString();
        }

        public float FloatProperty(string key,float defaultValue)
        {
            if(string.IsNullOrEmpty(key))
                return defaultValue;
            float result = defaultValue;
            try{
            	if( Dict != null && Dict.ContainsKey(key))
                	result = System.Convert.ToSingle(Dict[key]);
            }catch{
            	result = defaultValue;
            }
            return result;
        }
    }

    [System.Serializable]
    public class SerializationDictionaryStringInt:SerializationDictionary<string,int>
    {

    }

    [System.Serializable]
    public class SerializationDictionaryStringFloat:SerializationDictionary<string,float>
    {

    }
}
