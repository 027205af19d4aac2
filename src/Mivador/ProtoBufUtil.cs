/*
 * Wraps protobuf-net for the game. SupportUnityDataType registers Unity vector, quaternion and
 * color structs with the default runtime model by their field names. ToBinary and FromBinary turn
 * a reference object into bytes and back, logging failures and returning null. ObjectDataWrapper
 * stores an object's bytes together with its runtime Type, so GetObj can rebuild it without a
 * compile-time type by invoking the generic Deserialize through reflection.
 */
using UnityEngine;
using ProtoBuf.Meta;
using System;
using System.IO;
using System.Reflection;

namespace Mivador
{
    public static class ProtoBufUtil
    {
        public static void SupportUnityDataType()
        {
            try
            {
                // Passing false skips default member inference, so only the listed fields are
                // serialized, numbered in the order given. This must run before any of these types
                // is serialized.
                RuntimeTypeModel.Default.Add(typeof(Vector2Int), false).Add("x", "y");
                RuntimeTypeModel.Default.Add(typeof(Vector3Int), false).Add("x", "y", "z");
                RuntimeTypeModel.Default.Add(typeof(Vector2), false).Add("x", "y");
                RuntimeTypeModel.Default.Add(typeof(Vector3), false).Add("x", "y", "z");
                RuntimeTypeModel.Default.Add(typeof(Quaternion), false).Add("x", "y", "z", "w");
                RuntimeTypeModel.Default.Add(typeof(Color), false).Add("r", "g", "b", "a");
                RuntimeTypeModel.Default.Add(typeof(Color32), false).Add("r", "g", "b", "a");
            }
            catch
            {
                // Ignore if Unity data type support is already added.
            }
        }

        /// <summary>
        /// 序列化
        /// </summary>
        public static byte[] ToBinary<T>(T obj) where T : class
        {
            // A null object yields null, as does any serialization exception after it is logged.
            if (null == obj)
                return null;
            try
            {
                using (MemoryStream stream = new MemoryStream())
                {
                    ProtoBuf.Serializer.Serialize(stream, obj);
                    return stream.ToArray();
                }
            }
            catch (Exception ex)
            {
                Debug.Log(ex);
            }
            return null;
        }
        /// <summary>
        /// 反序列化
        /// </summary>
        public static T FromBinary<T>(byte[] data) where T : class
        {
            // Empty input yields null rather than an empty object.
            if (null == data || data.Length == 0)
                return default(T);
            try
            {
                using (MemoryStream stream = new MemoryStream(data))
                {
                    T _obj = ProtoBuf.Serializer.Deserialize<T>(stream);
                    return _obj;
                }
            }
            catch (Exception ex)
            {
                Debug.Log(ex);
            }
            return default(T);
        }

        /// <summary>
        /// 将一个对象序列化后存储到networkmessage里
        /// </summary>
        [System.Serializable]
        [ProtoBuf.ProtoContract]
        public class ObjectDataWrapper
        {
            [ProtoBuf.ProtoMember(1)]
            public byte[] target;
            [ProtoBuf.ProtoMember(2)]
            public Type targetType;
            /// <summary>
            /// A null argument leaves both fields null. Unlike ToBinary, a serialization error here
            /// propagates to the caller.
            /// </summary>
            public ObjectDataWrapper(object t)
            {
                if (t == null)
                    return;

                using (MemoryStream stream = new MemoryStream())
                {                    
                    var type = t.GetType();
                    targetType = type;
                    ProtoBuf.Serializer.Serialize(stream, t);
                    var data = stream.ToArray();
                    target = data;
                }
            }

            public ObjectDataWrapper()
            {
            }

            public object GetObj()
            {
                try
                {
                    using (MemoryStream stream = new MemoryStream(target))
                    {
                        // The non-generic lookup selects the Deserialize(Stream) overload and
                        // closes it over the stored type. A null type or byte array makes this
                        // throw, which is logged and returns null.
                        var deserializeFunc = typeof(ProtoBuf.Serializer).GetMethod("Deserialize", new Type[] { typeof(Stream) }).MakeGenericMethod(targetType);
                        return deserializeFunc.Invoke(null, new object[] { stream });
                    }
                }
                catch (Exception ex)
                {
                    Debug.LogError(ex);
                }
                return null;
            }
        }
    }
}
