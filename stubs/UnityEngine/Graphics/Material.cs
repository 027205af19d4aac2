// Stand-in for the Unity engine: Shader, Material and MaterialPropertyBlock, which keep the property values set on them (nothing is drawn).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    // Named property values, keyed by Shader.PropertyToID.
    internal sealed class PropertyValues
    {
        internal readonly Dictionary<int, object> m_Values = new Dictionary<int, object>();

        public void Set(int id, object value) => m_Values[id] = value;
        public T Get<T>(int id) => m_Values.TryGetValue(id, out var v) && v is T t ? t : default;
        public bool Has<T>(int id) => m_Values.TryGetValue(id, out var v) && v is T;
        public bool Has(int id) => m_Values.ContainsKey(id);
        public void Clear() => m_Values.Clear();
        public void CopyFrom(PropertyValues other)
        {
            m_Values.Clear();
            foreach (var pair in other.m_Values) m_Values[pair.Key] = pair.Value;
        }
    }

    public sealed class Shader : Object
    {
        static readonly Dictionary<string, int> s_IDs = new Dictionary<string, int>();
        static readonly Dictionary<string, Shader> s_Shaders = new Dictionary<string, Shader>();
        internal static readonly PropertyValues s_Globals = new PropertyValues();

        Shader(string name) { m_Name = name; }

        // The shader of that name (one object a name).
        public static Shader Find(string name)
        {
            if (name == null) return null;
            // Any name gets a shader in this stub: a new one is made the first time and reused
            // after. Unity instead gives null for a shader it cannot find.
            if (!s_Shaders.TryGetValue(name, out var shader) || shader == null) s_Shaders[name] = shader = new Shader(name);
            return shader;
        }

        public static int PropertyToID(string name)
        {
            lock (s_IDs)
            {
                // IDs are handed out in order of first request, starting at 1, so the same name
                // always maps to the same number within a run. Unity makes its own IDs, which need
                // not follow this order.
                if (!s_IDs.TryGetValue(name, out int id)) s_IDs[name] = id = s_IDs.Count + 1;
                return id;
            }
        }

        public static void SetGlobalInt(string name, int value) => s_Globals.Set(PropertyToID(name), (float)value);
        public static void SetGlobalTexture(string name, Texture value) => s_Globals.Set(PropertyToID(name), value);
        public static void SetGlobalVectorArray(string name, Vector4[] values) => s_Globals.Set(PropertyToID(name), (Vector4[])values.Clone());
    }

    public class Material : Object
    {
        [NonSerialized] internal PropertyValues m_Properties = new PropertyValues();
        Shader m_Shader;
        Vector2 m_MainTextureOffset;

        public Material(Shader shader)
        {
            m_Shader = shader;
            m_Name = "";
        }

        internal Material(Material source)
        {
            m_Shader = source.m_Shader;
            m_Name = source.name;
            m_MainTextureOffset = source.m_MainTextureOffset;
            m_Properties.CopyFrom(source.m_Properties);
        }

        public Color color
        {
            // A material with no _Color set gives the default Color here without any message,
            // where Unity logs an error for a material that lacks the property.
            get => m_Properties.Get<Color>(Shader.PropertyToID("_Color"));
            set => m_Properties.Set(Shader.PropertyToID("_Color"), value);
        }

        public Texture mainTexture
        {
            get => m_Properties.Get<Texture>(Shader.PropertyToID("_MainTex"));
            set => m_Properties.Set(Shader.PropertyToID("_MainTex"), value);
        }

        public Vector2 mainTextureOffset { get => m_MainTextureOffset; set => m_MainTextureOffset = value; }

        public void SetFloat(string name, float value) => m_Properties.Set(Shader.PropertyToID(name), value);
        public void SetColor(string name, Color value) => m_Properties.Set(Shader.PropertyToID(name), value);
        public Color GetColor(string name) => m_Properties.Get<Color>(Shader.PropertyToID(name));
        public Color GetColor(int nameID) => m_Properties.Get<Color>(nameID);
        public Texture GetTexture(int nameID) => m_Properties.Get<Texture>(nameID);

        // A material has the properties that have been given to it (there is no shader source to list more).
        public bool HasColor(int nameID) => m_Properties.Has<Color>(nameID);
        public bool HasTexture(int nameID) => m_Properties.Has<Texture>(nameID);
    }

    public sealed class MaterialPropertyBlock
    {
        internal readonly PropertyValues m_Properties = new PropertyValues();

        public void Clear() => m_Properties.Clear();

        public void SetFloat(string name, float value) => m_Properties.Set(Shader.PropertyToID(name), value);
        public float GetFloat(string name) => m_Properties.Get<float>(Shader.PropertyToID(name));
        public bool HasFloat(string name) => m_Properties.Has<float>(Shader.PropertyToID(name));
        public void SetColor(string name, Color value) => m_Properties.Set(Shader.PropertyToID(name), value);
        public void SetColor(int nameID, Color value) => m_Properties.Set(nameID, value);
        public Color GetColor(string name) => m_Properties.Get<Color>(Shader.PropertyToID(name));
        public Color GetColor(int nameID) => m_Properties.Get<Color>(nameID);
        public void SetVector(string name, Vector4 value) => m_Properties.Set(Shader.PropertyToID(name), value);
        public void SetTexture(string name, Texture value) => m_Properties.Set(Shader.PropertyToID(name), value);
        public void SetTexture(int nameID, Texture value) => m_Properties.Set(nameID, value);
    }
}
