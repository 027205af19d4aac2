// Stand-in for the Unity engine: NavMeshAgent, which each frame moves straight toward its destination at its speed (everything is walkable).
using System;

namespace UnityEngine.AI
{
    /// <summary>
    /// Each agent adds itself to a shared list when it is constructed. A handler hooked once to
    /// EngineHost.Frame steps every active, enabled agent by Time.deltaTime and skips frames in
    /// which no time passed. A step heads straight for the destination, limits speed near the end
    /// to sqrt(2 × acceleration × distance left) when autoBraking is on, and changes velocity by at
    /// most acceleration × dt. It halts at stoppingDistance and drops the path only within 0.001 of
    /// the goal. The ground position is reread from the transform while updatePosition is on, and
    /// moves write back to the transform raised by baseOffset.
    /// </summary>
    public sealed class NavMeshAgent : Behaviour
    {
        static readonly ComponentList<NavMeshAgent> s_Agents = new ComponentList<NavMeshAgent>();

        static NavMeshAgent()
        {
            EngineHost.Frame += StepAll;
        }

        int m_AgentTypeID;
        float m_BaseOffset;
        float m_Speed = 3.5f;
        float m_AngularSpeed = 120f;
        float m_Acceleration = 8f;
        float m_StoppingDistance;
        bool m_AutoBraking = true;
        bool m_AutoTraverseOffMeshLink = true;
        float m_Radius = 0.5f;
        float m_Height = 2f;
        ObstacleAvoidanceType m_ObstacleAvoidanceType = ObstacleAvoidanceType.HighQualityObstacleAvoidance;
        int m_AvoidancePriority = 50;
        int m_AreaMask = NavMesh.AllAreas;
        [NonSerialized] bool m_UpdatePosition = true;
        [NonSerialized] bool m_UpdateRotation = true;
        [NonSerialized] bool m_HasPath;
        [NonSerialized] bool m_IsStopped;
        [NonSerialized] Vector3 m_Destination;
        [NonSerialized] Vector3 m_Velocity;
        [NonSerialized] bool m_HasPosition;
        [NonSerialized] Vector3 m_Position;

        public NavMeshAgent()
        {
            s_Agents.Add(this);
        }

        public int agentTypeID { get => m_AgentTypeID; set => m_AgentTypeID = value; }
        public float baseOffset { get => m_BaseOffset; set => m_BaseOffset = value; }
        public float speed { get => m_Speed; set => m_Speed = value; }
        public float angularSpeed { get => m_AngularSpeed; set => m_AngularSpeed = value; }
        public float acceleration { get => m_Acceleration; set => m_Acceleration = value; }
        public float stoppingDistance { get => m_StoppingDistance; set => m_StoppingDistance = value; }
        public bool autoBraking { get => m_AutoBraking; set => m_AutoBraking = value; }
        public bool autoTraverseOffMeshLink { get => m_AutoTraverseOffMeshLink; set => m_AutoTraverseOffMeshLink = value; }
        public float radius { get => m_Radius; set => m_Radius = value; }
        public float height { get => m_Height; set => m_Height = value; }
        public ObstacleAvoidanceType obstacleAvoidanceType { get => m_ObstacleAvoidanceType; set => m_ObstacleAvoidanceType = value; }
        public int avoidancePriority { get => m_AvoidancePriority; set => m_AvoidancePriority = value; }
        public int areaMask { get => m_AreaMask; set => m_AreaMask = value; }
        public bool updatePosition { get => m_UpdatePosition; set { m_UpdatePosition = value; if (value) SyncFromTransform(); } }
        public bool updateRotation { get => m_UpdateRotation; set => m_UpdateRotation = value; }

        // On the mesh whenever it runs: the whole world is mesh.
        public bool isOnNavMesh => isActiveAndEnabled;
        public bool isOnOffMeshLink => false;
        public OffMeshLinkData currentOffMeshLinkData => default;
        public Object navMeshOwner => null;
        /// <summary>
        /// Always false here because the straight path is ready at once, whereas Unity computes
        /// paths asynchronously, so its pathPending can stay true for frames after SetDestination.
        /// </summary>
        public bool pathPending => false;
        public bool hasPath => m_HasPath;
        public NavMeshPathStatus pathStatus => NavMeshPathStatus.PathComplete;

        public bool isStopped
        {
            get => m_IsStopped;
            set { Check("isStopped"); m_IsStopped = value; if (value) m_Velocity = Vector3.zero; }
        }

        // The next corner of its straight path is its destination.
        public Vector3 steeringTarget => destination;

        public Vector3 velocity { get => m_Velocity; set => m_Velocity = value; }

        public Vector3 destination
        {
            get => m_HasPath ? m_Destination : Position;
            set => SetDestination(value);
        }

        // Off the mesh (disabled), it is where its object is.
        public Vector3 nextPosition
        {
            get => isActiveAndEnabled ? Position + Vector3.up * m_BaseOffset : transform.position;
            set { m_Position = value - Vector3.up * m_BaseOffset; m_HasPosition = true; }
        }

        public float remainingDistance
        {
            get
            {
                Check("remainingDistance");
                return m_HasPath ? Vector3.Distance(Position, m_Destination) : 0f;
            }
        }

        public NavMeshPath path
        {
            get
            {
                var p = new NavMeshPath();
                if (m_HasPath) p.SetStraight(Position, m_Destination);
                return p;
            }
            set => SetPath(value);
        }

        // Enabled again, it is put on the mesh where its object stands.
        void OnEnable() => m_HasPosition = false;

        public bool SetDestination(Vector3 target)
        {
            if (!Check("SetDestination")) return false;
            m_Destination = target;
            m_HasPath = true;
            return true;
        }

        public bool SetPath(NavMeshPath path)
        {
            if (!Check("SetPath")) return false;
            if (path == null || path.m_Status == NavMeshPathStatus.PathInvalid || path.m_Corners.Length == 0)
            {
                ResetPath();
                return false;
            }
            m_Destination = path.m_Corners[path.m_Corners.Length - 1];
            m_HasPath = true;
            return true;
        }

        /// <summary>
        /// On an active agent this always returns true and always gives one straight segment,
        /// whereas Unity returns false when no path to the target is found.
        /// </summary>
        public bool CalculatePath(Vector3 targetPosition, NavMeshPath path)
        {
            if (!Check("CalculatePath")) return false;
            path.SetStraight(Position, targetPosition);
            return true;
        }

        public void ResetPath()
        {
            if (!Check("ResetPath")) return;
            m_HasPath = false;
        }

        public bool Warp(Vector3 newPosition)
        {
            if (!isActiveAndEnabled) return false;
            m_Position = newPosition;
            m_HasPosition = true;
            m_HasPath = false;
            m_Velocity = Vector3.zero;
            transform.position = newPosition + Vector3.up * m_BaseOffset;
            return true;
        }

        public void Move(Vector3 offset)
        {
            if (!Check("Move")) return;
            Place(Position + offset);
        }

        public void CompleteOffMeshLink() { }

        // No edge is anywhere near: the mesh has none.
        public bool FindClosestEdge(out NavMeshHit hit)
        {
            hit = new NavMeshHit { m_Position = Position, m_Hit = false, m_Mask = 1 };
            return false;
        }

        // Nothing stands between the agent and the target on the mesh.
        public bool Raycast(Vector3 targetPosition, out NavMeshHit hit)
        {
            hit = new NavMeshHit { m_Position = targetPosition, m_Hit = false, m_Mask = 1 };
            return false;
        }

        // The point that far along the path (its end when the path is shorter); the whole way is walkable.
        public bool SamplePathPosition(int areaMask, float maxDistance, out NavMeshHit hit)
        {
            Vector3 from = Position, to = m_HasPath ? m_Destination : Position;
            hit = new NavMeshHit { m_Position = Vector3.MoveTowards(from, to, maxDistance), m_Hit = false, m_Mask = 1 };
            return false;
        }

        // Where the agent stands on the mesh.
        Vector3 Position
        {
            get
            {
                if (!m_HasPosition || m_UpdatePosition) SyncFromTransform();
                return m_Position;
            }
        }

        void SyncFromTransform()
        {
            if (transform == null) return;
            m_Position = transform.position - Vector3.up * m_BaseOffset;
            m_HasPosition = true;
        }

        void Place(Vector3 position)
        {
            m_Position = position;
            m_HasPosition = true;
            if (m_UpdatePosition) transform.position = position + Vector3.up * m_BaseOffset;
        }

        // Unity refuses these on an agent that is not active on a mesh.
        bool Check(string what)
        {
            if (isActiveAndEnabled) return true;
            Debug.LogError("\"" + what + "\" can only be called on an active agent that has been placed on a NavMesh.");
            return false;
        }

        static void StepAll()
        {
            float dt = Time.deltaTime;
            if (dt <= 0f) return;
            foreach (var agent in s_Agents.Live())
                if (agent.isActiveAndEnabled) agent.Step(dt);
        }

        void Step(float dt)
        {
            Vector3 p = Position;
            if (m_HasPath && !m_IsStopped)
            {
                Vector3 to = m_Destination - p;
                float dist = to.magnitude;
                float left = dist - m_StoppingDistance;
                if (dist < 1e-3f)
                {
                    m_HasPath = false;
                    m_Velocity = Vector3.zero;
                }
                else if (left <= 0f)
                {
                    m_Velocity = Vector3.zero;
                }
                else
                {
                    float want = m_Speed;
                    if (m_AutoBraking && m_Acceleration > 0f) want = Math.Min(want, (float)Math.Sqrt(2f * m_Acceleration * left));
                    Vector3 desired = to / dist * want;
                    m_Velocity = m_Acceleration > 0f ? Vector3.MoveTowards(m_Velocity, desired, m_Acceleration * dt) : desired;
                    Vector3 step = m_Velocity * dt;
                    if (step.magnitude >= left) step = to / dist * left;
                    p += step;
                    Place(p);
                }
            }
            else if (m_Velocity != Vector3.zero)
            {
                // Pushed without a path: it moves on and brakes.
                Place(p + m_Velocity * dt);
                m_Velocity = Vector3.MoveTowards(m_Velocity, Vector3.zero, m_Acceleration * dt);
            }

            Vector3 flat = new Vector3(m_Velocity.x, 0f, m_Velocity.z);
            if (m_UpdateRotation && flat.sqrMagnitude > 1e-6f)
                transform.rotation = Quaternion.RotateTowards(transform.rotation, Quaternion.LookRotation(flat), m_AngularSpeed * dt);
        }
    }
}
