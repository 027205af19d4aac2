// Stand-in for the Unity engine: Mesh (vertices, triangles, uvs and colours kept; CombineMeshes joins them), MeshFilter and CombineInstance.
using System.Collections.Generic;

namespace UnityEngine
{
    public struct CombineInstance
    {
        public Mesh mesh { get; set; }
        public Matrix4x4 transform { get; set; }
    }

    public sealed class Mesh : Object
    {
        List<Vector3> m_Vertices = new List<Vector3>();
        List<int> m_Triangles = new List<int>();
        List<Vector2> m_UV = new List<Vector2>();
        List<Color> m_Colors = new List<Color>();

        public Mesh() { m_Name = ""; }

        public Vector3[] vertices { get => m_Vertices.ToArray(); set => m_Vertices = new List<Vector3>(value ?? new Vector3[0]); }
        public Vector2[] uv => m_UV.ToArray();
        public int vertexCount => m_Vertices.Count;

        // The box around the vertices, in the mesh's own space.
        internal Bounds LocalBounds
        {
            get
            {
                if (m_Vertices.Count == 0) return new Bounds(Vector3.zero, Vector3.zero);
                var b = new Bounds(m_Vertices[0], Vector3.zero);
                foreach (var v in m_Vertices) b.Encapsulate(v);
                return b;
            }
        }

        public void Clear()
        {
            m_Vertices.Clear();
            m_Triangles.Clear();
            m_UV.Clear();
            m_Colors.Clear();
        }

        public void SetVertices(List<Vector3> inVertices) => m_Vertices = new List<Vector3>(inVertices);
        /// <summary>
        /// The submesh argument is ignored and all triangles form one list, unlike Unity, which
        /// sets only that submesh's triangles.
        /// </summary>
        public void SetTriangles(List<int> triangles, int submesh) => m_Triangles = new List<int>(triangles);
        /// <summary>
        /// Only channel 0 is kept here; Unity keeps uvs for channels 0 to 7.
        /// </summary>
        public void SetUVs(int channel, List<Vector2> uvs) { if (channel == 0) m_UV = new List<Vector2>(uvs); }
        public void GetUVs(int channel, List<Vector2> uvs)
        {
            uvs.Clear();
            if (channel == 0) uvs.AddRange(m_UV);
        }
        public void SetColors(List<Color> inColors) => m_Colors = new List<Color>(inColors);
        public void GetColors(List<Color> colors)
        {
            colors.Clear();
            colors.AddRange(m_Colors);
        }

        public void MarkDynamic() { }
        public void MarkModified() { }

        public void CombineMeshes(CombineInstance[] combine) => CombineMeshes(combine, true);

        // The meshes' vertices moved by their matrices, one after another.
        public void CombineMeshes(CombineInstance[] combine, bool mergeSubMeshes)
        {
            Clear();
            bool coloured = false;
            foreach (var ci in combine)
            {
                Mesh m = ci.mesh;
                if (m == null) continue;
                int start = m_Vertices.Count;
                coloured |= m.m_Colors.Count > 0;
                foreach (var v in m.m_Vertices) m_Vertices.Add(ci.transform.MultiplyPoint3x4(v));
                foreach (var i in m.m_Triangles) m_Triangles.Add(start + i);
                for (int i = 0; i < m.m_Vertices.Count; i++)
                {
                    m_UV.Add(i < m.m_UV.Count ? m.m_UV[i] : Vector2.zero);
                    m_Colors.Add(i < m.m_Colors.Count ? m.m_Colors[i] : Color.white);
                }
            }
            if (!coloured) m_Colors.Clear();
        }
    }

    public sealed class MeshFilter : Component
    {
        Mesh m_Mesh;

        public Mesh sharedMesh { get => m_Mesh; set => m_Mesh = value; }
        /// <summary>
        /// Reading mesh gives the shared mesh here, whereas Unity first gives the filter its own
        /// copy.
        /// </summary>
        public Mesh mesh { get => m_Mesh; set => m_Mesh = value; }
    }
}
