// Stand-in for the Unity engine: Rigidbody, a body whose velocity and gravity are integrated each fixed step (see PhysicsWorld).
using System;

namespace UnityEngine
{
    public enum ForceMode
    {
        Force = 0,
        Acceleration = 5,
        Impulse = 1,
        VelocityChange = 2,
    }

    [Flags]
    public enum RigidbodyConstraints
    {
        None = 0,
        FreezePositionX = 2,
        FreezePositionY = 4,
        FreezePositionZ = 8,
        FreezeRotationX = 16,
        FreezeRotationY = 32,
        FreezeRotationZ = 64,
        FreezeRotation = 112,
    }

    public partial class Rigidbody : Component
    {
        float m_Mass = 1f;
        float m_Drag;
        float m_AngularDrag = 0.05f;
        bool m_UseGravity = true;
        bool m_IsKinematic;
        bool m_DetectCollisions = true;
        RigidbodyConstraints m_Constraints;
        Vector3 m_CenterOfMass;
        [NonSerialized] internal Vector3 m_Velocity;
        [NonSerialized] internal Vector3 m_AngularVelocity;
        [NonSerialized] internal int m_RestingSteps;

        public Rigidbody()
        {
            PhysicsWorld.Bodies.Add(this);
        }

        public Vector3 velocity { get => m_Velocity; set { m_Velocity = value; m_RestingSteps = 0; } }
        // Radians per second about each world axis.
        public Vector3 angularVelocity { get => m_AngularVelocity; set { m_AngularVelocity = value; m_RestingSteps = 0; } }
        public float mass { get => m_Mass; set => m_Mass = Math.Max(1e-7f, value); }
        public float drag { get => m_Drag; set => m_Drag = Math.Max(0f, value); }
        public float angularDrag { get => m_AngularDrag; set => m_AngularDrag = Math.Max(0f, value); }
        public bool useGravity { get => m_UseGravity; set => m_UseGravity = value; }
        public bool isKinematic { get => m_IsKinematic; set => m_IsKinematic = value; }
        public bool detectCollisions { get => m_DetectCollisions; set => m_DetectCollisions = value; }
        public RigidbodyConstraints constraints { get => m_Constraints; set => m_Constraints = value; }
        public Vector3 centerOfMass { get => m_CenterOfMass; set => m_CenterOfMass = value; }

        public Vector3 position { get => transform.position; set => transform.position = value; }
        public Quaternion rotation { get => transform.rotation; set => transform.rotation = value; }

        // At rest: it has not moved for a while.
        public bool IsSleeping() => m_RestingSteps >= PhysicsWorld.StepsToSleep;

        public void AddForce(Vector3 force) => AddForce(force, ForceMode.Force);

        public void AddForce(Vector3 force, ForceMode mode)
        {
            if (m_IsKinematic) return;
            // Unity collects forces and applies them in the next physics step, so velocity read
            // straight after AddForce has not changed yet; this stub adds the change to velocity
            // at once.
            velocity += VelocityChange(force, mode);
        }

        public void AddForceAtPosition(Vector3 force, Vector3 position, ForceMode mode)
        {
            AddForce(force, mode);
            AddTorque(Vector3.Cross(position - transform.TransformPoint(m_CenterOfMass), force), mode);
        }

        public void AddTorque(Vector3 torque) => AddTorque(torque, ForceMode.Force);

        // The body is taken as a unit sphere of its mass (inertia 2/5 m r^2).
        public void AddTorque(Vector3 torque, ForceMode mode)
        {
            if (m_IsKinematic) return;
            Vector3 change = VelocityChange(torque, mode);
            // Unity divides torque by an inertia tensor worked out from the attached colliders and
            // centre of mass, so a body here turns at Unity's rate only when its tensor happens to
            // match this sphere.
            if (mode == ForceMode.Force || mode == ForceMode.Impulse) change /= 0.4f;
            angularVelocity += change;
        }

        // A push away from the centre that falls off to nothing at the radius.
        public void AddExplosionForce(float explosionForce, Vector3 explosionPosition, float explosionRadius)
        {
            Vector3 d = transform.position - explosionPosition;
            float dist = d.magnitude;
            if (explosionRadius > 0f && dist > explosionRadius) return;
            float falloff = explosionRadius > 0f ? 1f - dist / explosionRadius : 1f;
            Vector3 dir = dist > 1e-5f ? d / dist : Vector3.up;
            AddForce(dir * explosionForce * falloff, ForceMode.Force);
        }

        Vector3 VelocityChange(Vector3 v, ForceMode mode)
        {
            switch (mode)
            {
                case ForceMode.Force: return v * (Time.fixedDeltaTime / m_Mass);
                case ForceMode.Acceleration: return v * Time.fixedDeltaTime;
                case ForceMode.Impulse: return v / m_Mass;
                default: return v;
            }
        }

        // A moving body in this step: enabled through its object, not kinematic.
        internal bool Live => !m_Destroyed && m_GameObject != null && !m_GameObject.m_IsAsset && !m_GameObject.m_Destroyed && m_GameObject.activeInHierarchy;
    }
}
