// Stand-in for Photon's ExitGames.Client.Photon library: the property table, event data, send options and custom types.
using System;
using System.Collections.Generic;

namespace ExitGames.Client.Photon
{
    /// <summary>Photon's property table. Reading a key that is not there gives null.</summary>
    public class Hashtable : Dictionary<object, object>
    {
        public new object this[object key]
        {
            get { return TryGetValue(key, out object value) ? value : null; }
            set { base[key] = value; }
        }
    }

    /// <summary>An event as a receiver gets it.</summary>
    public class EventData
    {
        public byte Code;

        /// <summary>Actor number of the client that raised the event.</summary>
        public int Sender { get; internal set; }

        public object CustomData { get; internal set; }
    }

    public struct SendOptions
    {
        public static readonly SendOptions SendReliable = new SendOptions();
    }

    public delegate byte[] SerializeMethod(object customObject);

    public delegate object DeserializeMethod(byte[] serializedCustomObject);

    public class PhotonPeer
    {
        sealed class CustomType
        {
            public byte Code;
            public SerializeMethod Serialize;
            public DeserializeMethod Deserialize;
        }

        static readonly Dictionary<Type, CustomType> s_types = new Dictionary<Type, CustomType>();

        /// <summary>
        /// Registers a type to be sent in RPC and event parameters. Fails when the type or the code
        /// is already taken.
        /// </summary>
        public static bool RegisterType(Type customType, byte code, SerializeMethod serializeMethod, DeserializeMethod constructor)
        {
            if (s_types.ContainsKey(customType))
            {
                return false;
            }
            foreach (var t in s_types.Values)
            {
                if (t.Code == code)
                {
                    return false;
                }
            }
            s_types.Add(customType, new CustomType { Code = code, Serialize = serializeMethod, Deserialize = constructor });
            return true;
        }

        /// <summary>
        /// What a receiver gets for a sent value: values of registered types go through their
        /// serialize and deserialize functions, also inside arrays and tables; others as they are.
        /// </summary>
        internal static object Transfer(object value)
        {
            if (value == null)
            {
                return null;
            }
            if (s_types.TryGetValue(value.GetType(), out CustomType type))
            {
                return type.Deserialize(type.Serialize(value));
            }
            if (value is object[] array)
            {
                var copy = new object[array.Length];
                for (int i = 0; i < array.Length; i++)
                {
                    copy[i] = Transfer(array[i]);
                }
                return copy;
            }
            if (value is Hashtable table)
            {
                var copy = new Hashtable();
                foreach (var pair in table)
                {
                    copy[pair.Key] = Transfer(pair.Value);
                }
                return copy;
            }
            return value;
        }
    }
}
