// Stand-in for the Unity engine: Renderer and its kinds (mesh, skinned mesh, sprite, line, trail, particles), which keep their materials and values; nothing is drawn.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Renderer : Component
    {
        bool m_Enabled = true;
        Material[] m_Materials = new Material[0];
        int m_SortingOrder;
        // Whether the materials are this renderer's own copies (made the first time material(s) is read).
        [NonSerialized] bool m_OwnMaterials;
        [NonSerialized] Dictionary<int, PropertyValues> m_Blocks;

        public bool enabled { get => m_Enabled; set => m_Enabled = value; }

        public int sortingOrder { get => m_SortingOrder; set => m_SortingOrder = value; }

        public Material sharedMaterial
        {
            get => m_Materials.Length > 0 ? m_Materials[0] : null;
            set
            {
                if (m_Materials.Length == 0) m_Materials = new Material[1];
                m_Materials[0] = value;
            }
        }

        // This renderer's own copy of its first material.
        public Material material
        {
            get { OwnMaterials(); return sharedMaterial; }
            set { sharedMaterial = value; }
        }

        public Material[] materials
        {
            get { OwnMaterials(); return (Material[])m_Materials.Clone(); }
            set { m_Materials = value == null ? new Material[0] : (Material[])value.Clone(); m_OwnMaterials = true; }
        }

        public void GetMaterials(List<Material> m)
        {
            OwnMaterials();
            m.Clear();
            m.AddRange(m_Materials);
        }

        void OwnMaterials()
        {
            if (m_OwnMaterials) return;
            m_OwnMaterials = true;
            for (int i = 0; i < m_Materials.Length; i++)
                if (m_Materials[i] != null)
                    m_Materials[i] = new Material(m_Materials[i]) { m_Name = m_Materials[i].name + " (Instance)" };
        }

        // ---- property blocks (index -1: the whole renderer) ----

        PropertyValues Block(int index, bool make)
        {
            if (m_Blocks == null) { if (!make) return null; m_Blocks = new Dictionary<int, PropertyValues>(); }
            if (!m_Blocks.TryGetValue(index, out var block) && make) m_Blocks[index] = block = new PropertyValues();
            return block;
        }

        public void SetPropertyBlock(MaterialPropertyBlock properties) => SetPropertyBlock(properties, -1);

        public void SetPropertyBlock(MaterialPropertyBlock properties, int materialIndex)
        {
            if (properties == null) { m_Blocks?.Remove(materialIndex); return; }
            Block(materialIndex, true).CopyFrom(properties.m_Properties);
        }

        public void GetPropertyBlock(MaterialPropertyBlock dest) => GetPropertyBlock(dest, -1);

        public void GetPropertyBlock(MaterialPropertyBlock dest, int materialIndex)
        {
            var block = Block(materialIndex, false);
            if (block == null) dest.m_Properties.Clear();
            else dest.m_Properties.CopyFrom(block);
        }

        public bool HasPropertyBlock()
        {
            if (m_Blocks == null) return false;
            foreach (var b in m_Blocks.Values) if (b.m_Values.Count > 0) return true;
            return false;
        }

        // ---- where it is ----

        // The world box of its mesh, or a point at its position.
        public Bounds bounds
        {
            get
            {
                Mesh mesh = LocalMesh;
                Transform t = transform;
                if (mesh == null) return new Bounds(t.position, Vector3.zero);
                Bounds local = mesh.LocalBounds;
                Matrix4x4 m = t.localToWorldMatrix;
                var world = new Bounds(m.MultiplyPoint3x4(local.center), Vector3.zero);
                Vector3 e = local.extents;
                for (int i = 0; i < 8; i++)
                    world.Encapsulate(m.MultiplyPoint3x4(local.center + new Vector3((i & 1) == 0 ? -e.x : e.x, (i & 2) == 0 ? -e.y : e.y, (i & 4) == 0 ? -e.z : e.z)));
                return world;
            }
        }

        internal virtual Mesh LocalMesh => null;

        // Seen by some enabled camera: its bounds reach into the view of one.
        public bool isVisible
        {
            get
            {
                if (!m_Enabled || m_GameObject == null || !m_GameObject.activeInHierarchy) return false;
                return Camera.AnySees(bounds);
            }
        }
    }

    public class MeshRenderer : Renderer
    {
        internal override Mesh LocalMesh => GetComponent<MeshFilter>()?.sharedMesh;
    }

    public class SkinnedMeshRenderer : Renderer
    {
        Transform[] m_Bones = new Transform[0];
        Transform m_RootBone;
        Mesh m_SharedMesh;

        public Transform[] bones { get => (Transform[])m_Bones.Clone(); set => m_Bones = value == null ? new Transform[0] : (Transform[])value.Clone(); }
        public Transform rootBone { get => m_RootBone; set => m_RootBone = value; }
        public Mesh sharedMesh { get => m_SharedMesh; set => m_SharedMesh = value; }

        internal override Mesh LocalMesh => m_SharedMesh;
    }

    public sealed class SpriteRenderer : Renderer
    {
        Sprite m_Sprite;
        Color m_Color = Color.white;

        public Sprite sprite { get => m_Sprite; set => m_Sprite = value; }
        public Color color { get => m_Color; set => m_Color = value; }
    }

    public sealed class LineRenderer : Renderer
    {
        Vector3[] m_Positions = new Vector3[2];
        Color m_StartColor = Color.white;
        Color m_EndColor = Color.white;

        public int positionCount
        {
            get => m_Positions.Length;
            set
            {
                var resized = new Vector3[Math.Max(0, value)];
                Array.Copy(m_Positions, resized, Math.Min(m_Positions.Length, resized.Length));
                m_Positions = resized;
            }
        }

        public Color startColor { get => m_StartColor; set => m_StartColor = value; }
        public Color endColor { get => m_EndColor; set => m_EndColor = value; }

        public void SetPositions(Vector3[] positions)
        {
            Array.Copy(positions, m_Positions, Math.Min(positions.Length, m_Positions.Length));
        }

        public int GetPositions(Vector3[] positions)
        {
            int n = Math.Min(positions.Length, m_Positions.Length);
            Array.Copy(m_Positions, positions, n);
            return n;
        }
    }

    public sealed class TrailRenderer : Renderer
    {
        float m_Time = 5f;
        bool m_Emitting = true;

        public float time { get => m_Time; set => m_Time = value; }
        public bool emitting { get => m_Emitting; set => m_Emitting = value; }
    }

    public sealed class ParticleSystemRenderer : Renderer
    {
        float m_SortingFudge;

        public float sortingFudge { get => m_SortingFudge; set => m_SortingFudge = value; }
    }
}
