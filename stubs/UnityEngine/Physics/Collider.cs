// Stand-in for the Unity engine: colliders as shapes (box, sphere, capsule) that the physics queries and trigger checks search.
using System;

namespace UnityEngine
{
    public partial class Collider : Component
    {
        bool m_Enabled = true;
        bool m_IsTrigger;
        [NonSerialized] internal int m_ShapeStamp = -1;
        [NonSerialized] internal WorldShape m_Shape;
        [NonSerialized] internal int m_BodyStamp = -1;
        [NonSerialized] internal Rigidbody m_Body;
        [NonSerialized] internal int m_Mark;

        public Collider()
        {
            PhysicsWorld.Added(this);
        }

        public bool enabled { get => m_Enabled; set => m_Enabled = value; }

        public bool isTrigger { get => m_IsTrigger; set => m_IsTrigger = value; }

        // The rigidbody on this object or the nearest parent.
        internal Rigidbody attachedRigidbody
        {
            get
            {
                for (Transform t = transform; t != null; t = t.m_Parent)
                {
                    var rb = t.m_GameObject.GetComponent<Rigidbody>();
                    if (rb != null) return rb;
                }
                return null;
            }
        }

        // The attached rigidbody as of this physics step.
        internal Rigidbody Body
        {
            get
            {
                if (m_BodyStamp != PhysicsWorld.Stamp)
                {
                    m_Body = attachedRigidbody;
                    m_BodyStamp = PhysicsWorld.Stamp;
                }
                return m_Body;
            }
        }

        public Bounds bounds => Live ? Shape.Bounds : new Bounds(transform.position, Vector3.zero);

        public Vector3 ClosestPoint(Vector3 position) => ShapeMath.ClosestPoint(Shape, position);

        // Enabled, on a live object of a scene, and active.
        internal bool Live => !m_Destroyed && m_Enabled && m_GameObject != null && !m_GameObject.m_IsAsset && !m_GameObject.m_Destroyed && m_GameObject.activeInHierarchy;

        // The shape in world space, worked out once per physics step (Unity too reads moved transforms at its next sync).
        internal WorldShape Shape
        {
            get
            {
                if (m_ShapeStamp != PhysicsWorld.Stamp)
                {
                    m_Shape = ComputeShape();
                    m_ShapeStamp = PhysicsWorld.Stamp;
                }
                return m_Shape;
            }
        }

        internal void ShapeChanged()
        {
            m_ShapeStamp = -1;
            PhysicsWorld.Changed(this);
        }

        /// <summary>
        /// A collider type that does not override this is a sphere of radius 0 at the object's
        /// position, so queries find it only at that point. In Unity each collider type has its own
        /// geometry.
        /// </summary>
        internal virtual WorldShape ComputeShape() => WorldShape.Sphere(transform.position, 0f);

        internal static float MaxAbs(Vector3 v) => Math.Max(Math.Abs(v.x), Math.Max(Math.Abs(v.y), Math.Abs(v.z)));
    }

    public partial class BoxCollider : Collider
    {
        Vector3 m_Center = Vector3.zero;
        Vector3 m_Size = Vector3.one;

        public Vector3 center { get => m_Center; set { m_Center = value; ShapeChanged(); } }
        public Vector3 size { get => m_Size; set { m_Size = value; ShapeChanged(); } }

        internal override WorldShape ComputeShape()
        {
            Transform t = transform;
            return WorldShape.Box(t.TransformPoint(m_Center), t.rotation, Vector3.Scale(m_Size * 0.5f, t.lossyScale));
        }
    }

    public partial class SphereCollider : Collider
    {
        float m_Radius = 0.5f;

        public float radius { get => m_Radius; set { m_Radius = value; ShapeChanged(); } }

        internal override WorldShape ComputeShape()
        {
            Transform t = transform;
            return WorldShape.Sphere(t.position, m_Radius * MaxAbs(t.lossyScale));
        }
    }

    public partial class CapsuleCollider : Collider
    {
        float m_Radius = 0.5f;
        float m_Height = 2f;
        int m_Direction = 1;

        public float radius { get => m_Radius; set { m_Radius = value; ShapeChanged(); } }
        public float height { get => m_Height; set { m_Height = value; ShapeChanged(); } }
        // The axis the capsule lies along: 0 X, 1 Y, 2 Z.
        public int direction { get => m_Direction; set { m_Direction = value; ShapeChanged(); } }

        internal override WorldShape ComputeShape()
        {
            Transform t = transform;
            Vector3 scale = t.lossyScale;
            int axis = Mathf.Clamp(m_Direction, 0, 2);
            float along = Math.Abs(scale[axis]);
            float across = Math.Max(Math.Abs(scale[(axis + 1) % 3]), Math.Abs(scale[(axis + 2) % 3]));
            float r = m_Radius * across;
            float half = Math.Max(0f, m_Height * along * 0.5f - r);
            var localAxis = Vector3.zero;
            localAxis[axis] = 1f;
            Vector3 c = t.position, a = t.rotation * localAxis;
            return WorldShape.Capsule(c - a * half, c + a * half, r);
        }
    }
}
