// Stand-in for the Unity engine: LayerMask and the layer-name table (Unity's built-in names; the player fills the rest).
using System;

namespace UnityEngine
{
    [Serializable]
    public struct LayerMask
    {
        static readonly string[] s_Default = { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI" };
        static readonly string[] s_Names = new string[32];

        static LayerMask()
        {
            for (int i = 0; i < 32; i++) s_Names[i] = i < s_Default.Length ? s_Default[i] : "";
        }

        [SerializeField] int m_Mask;

        public int value { get => m_Mask; set => m_Mask = value; }

        public static implicit operator int(LayerMask mask) => mask.m_Mask;
        public static implicit operator LayerMask(int intVal) => new LayerMask { m_Mask = intVal };

        public static string LayerToName(int layer) => layer >= 0 && layer < 32 ? s_Names[layer] : "";

        public static int NameToLayer(string layerName)
        {
            if (string.IsNullOrEmpty(layerName)) return -1;
            for (int i = 0; i < 32; i++)
                if (s_Names[i] == layerName) return i;
            return -1;
        }

        public static int GetMask(params string[] layerNames)
        {
            int mask = 0;
            // A null layerNames array throws NullReferenceException here, where Unity throws
            // ArgumentNullException.
            foreach (var name in layerNames)
            {
                int layer = NameToLayer(name);
                if (layer != -1) mask |= 1 << layer;
            }
            return mask;
        }

        internal static void SetName(int layer, string name) { s_Names[layer] = name ?? ""; }
    }
}
