// Stand-in for the Unity engine: JsonUtility, handing on to Newtonsoft.Json with Unity's field rules
// (public or [SerializeField] fields, no properties, [NonSerialized] skipped, engine object references left out).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;

namespace UnityEngine
{
    public static class JsonUtility
    {
        sealed class UnityFieldResolver : DefaultContractResolver
        {
            // For ScriptableObjects read from data/Resources/: engine object fields hold Resources paths.
            readonly bool m_AssetReferences;

            public UnityFieldResolver(bool assetReferences) { m_AssetReferences = assetReferences; }

            static bool IsEngineReference(Type t)
            {
                if (typeof(Object).IsAssignableFrom(t)) return true;
                if (t.IsArray) return typeof(Object).IsAssignableFrom(t.GetElementType());
                return FieldRules.IsList(t) && typeof(Object).IsAssignableFrom(t.GetGenericArguments()[0]);
            }

            protected override List<MemberInfo> GetSerializableMembers(Type objectType)
            {
                var members = new List<MemberInfo>();
                foreach (var f in FieldRules.SerializedFields(objectType))
                    if (m_AssetReferences || !IsEngineReference(f.FieldType)) members.Add(f);
                return members;
            }

            protected override JsonProperty CreateProperty(MemberInfo member, MemberSerialization memberSerialization)
            {
                JsonProperty p = base.CreateProperty(member, memberSerialization);
                p.Readable = true;
                p.Writable = true;
                Type t = ((FieldInfo)member).FieldType;
                if (t == typeof(string) || t.IsArray || FieldRules.IsList(t)) p.ValueProvider = new NeverNull(p.ValueProvider, t);
                if (m_AssetReferences && IsEngineReference(t))
                {
                    if (typeof(Object).IsAssignableFrom(t)) p.Converter = AssetPath.Instance;
                    else p.ItemConverter = AssetPath.Instance;
                }
                return p;
            }

            protected override JsonObjectContract CreateObjectContract(Type objectType)
            {
                JsonObjectContract contract = base.CreateObjectContract(objectType);
                if (contract.DefaultCreator == null && !objectType.IsAbstract && !objectType.IsInterface)
                    contract.DefaultCreator = () => FieldRules.New(objectType);
                contract.OnDeserializedCallbacks.Add((o, context) => FieldRules.FillDefaults(o));
                if (typeof(ISerializationCallbackReceiver).IsAssignableFrom(objectType))
                {
                    contract.OnSerializingCallbacks.Add((o, context) => ((ISerializationCallbackReceiver)o).OnBeforeSerialize());
                    contract.OnDeserializedCallbacks.Add((o, context) => ((ISerializationCallbackReceiver)o).OnAfterDeserialize());
                }
                return contract;
            }
        }

        // Unity writes a null string as "" and a null array or list as [].
        sealed class NeverNull : IValueProvider
        {
            readonly IValueProvider m_Inner;
            readonly Type m_Type;
            public NeverNull(IValueProvider inner, Type type) { m_Inner = inner; m_Type = type; }
            public void SetValue(object target, object value) => m_Inner.SetValue(target, value);
            public object GetValue(object target)
            {
                object value = m_Inner.GetValue(target);
                if (value != null) return value;
                if (m_Type == typeof(string)) return "";
                if (m_Type.IsArray) return Array.CreateInstance(m_Type.GetElementType(), 0);
                return Activator.CreateInstance(m_Type);
            }
        }

        sealed class AssetPath : JsonConverter
        {
            public static readonly AssetPath Instance = new AssetPath();
            public override bool CanWrite => false;
            public override bool CanConvert(Type objectType) => typeof(Object).IsAssignableFrom(objectType);
            public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
            {
                if (reader.TokenType == JsonToken.String) return Resources.Load((string)reader.Value, objectType);
                serializer.Deserialize(reader);
                return null;
            }
            public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer) => throw new NotSupportedException();
        }

        static readonly JsonSerializer s_Serializer = Make(false);
        static readonly JsonSerializer s_AssetSerializer = Make(true);

        static JsonSerializer Make(bool assetReferences) => JsonSerializer.Create(new JsonSerializerSettings
        {
            ContractResolver = new UnityFieldResolver(assetReferences),
            ObjectCreationHandling = ObjectCreationHandling.Replace,
            ConstructorHandling = ConstructorHandling.AllowNonPublicDefaultConstructor,
            MissingMemberHandling = MissingMemberHandling.Ignore,
            ReferenceLoopHandling = ReferenceLoopHandling.Ignore,
            Culture = CultureInfo.InvariantCulture,
        });

        public static string ToJson(object obj) => ToJson(obj, false);

        public static string ToJson(object obj, bool prettyPrint)
        {
            if (obj == null) return "";
            Type t = obj.GetType();
            // Unity's ToJson throws ArgumentException for an engine object that is not a
            // MonoBehaviour or ScriptableObject. This stub has no such check and writes any such
            // object through the field resolver.
            if (t.IsPrimitive || obj is string || obj is IEnumerable) return "{}";
            var sw = new StringWriter(CultureInfo.InvariantCulture);
            using (var writer = new JsonTextWriter(sw) { Formatting = prettyPrint ? Formatting.Indented : Formatting.None, Indentation = 4 })
                s_Serializer.Serialize(writer, obj);
            return sw.ToString();
        }

        public static T FromJson<T>(string json) => (T)FromJson(json, typeof(T));

        public static object FromJson(string json, Type type)
        {
            if (string.IsNullOrEmpty(json)) return null;
            if (type == null) throw new ArgumentNullException(nameof(type));
            // Unity throws this same ArgumentException for an abstract type too. This stub checks
            // only for engine object types and passes any other type on to FieldRules.New.
            if (typeof(Object).IsAssignableFrom(type))
                throw new ArgumentException("Cannot deserialize JSON to new instances of type '" + type.Name + ".'");
            object obj = FieldRules.New(type);
            Populate(s_Serializer, json, obj);
            return obj;
        }

        // A ScriptableObject read from data/Resources/ (engine object fields given as Resources paths).
        internal static void PopulateAsset(string json, object target) => Populate(s_AssetSerializer, json, target);

        static void Populate(JsonSerializer serializer, string json, object target)
        {
            try
            {
                using (var reader = new JsonTextReader(new StringReader(json)))
                {
                    reader.Read();
                    if (reader.TokenType != JsonToken.StartObject) throw new ArgumentException("JSON must represent an object type.");
                    serializer.Populate(reader, target);
                }
            }
            catch (JsonException e)
            {
                throw new ArgumentException("JSON parse error: " + e.Message, e);
            }
        }
    }
}
