// Stand-in for the Unity engine: GameObject.CreatePrimitive, an object with a mesh filter, a renderer and the matching collider (the mesh is blank).
namespace UnityEngine
{
    public enum PrimitiveType
    {
        Sphere = 0,
    }

    public sealed partial class GameObject
    {
        public static GameObject CreatePrimitive(PrimitiveType type)
        {
            var go = new GameObject(type.ToString());
            go.AddComponent<MeshFilter>().sharedMesh = new Mesh { name = type.ToString() };
            go.AddComponent<MeshRenderer>();
            go.AddComponent<SphereCollider>();
            return go;
        }
    }
}
