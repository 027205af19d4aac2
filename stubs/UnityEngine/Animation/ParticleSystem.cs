// Stand-in for the Unity engine: ParticleSystem, whose play state and module values are kept; no particle is made.
using System;

namespace UnityEngine
{
    public enum ParticleSystemStopBehavior
    {
        StopEmittingAndClear = 0,
        StopEmitting = 1,
    }

    public enum ParticleSystemStopAction
    {
        None = 0,
        Disable = 1,
        Destroy = 2,
        Callback = 3,
    }

    public enum ParticleSystemShapeType
    {
        MeshRenderer = 13,
        SkinnedMeshRenderer = 14,
    }

    public sealed class ParticleSystem : Component
    {
        [NonSerialized] bool m_Playing;
        ParticleSystemStopAction m_StopAction;
        MinMaxCurve m_StartSize = new MinMaxCurve(1f);
        ParticleSystemShapeType m_ShapeType;
        MeshRenderer m_ShapeMeshRenderer;
        SkinnedMeshRenderer m_ShapeSkinnedMeshRenderer;

        public bool isPlaying => m_Playing;
        public bool isStopped => !m_Playing;

        public void Play() => m_Playing = true;
        public void Stop() => m_Playing = false;
        public void Stop(bool withChildren, ParticleSystemStopBehavior stopBehavior)
        {
            m_Playing = false;
            if (withChildren)
                foreach (var ps in GetComponentsInChildren<ParticleSystem>()) ps.m_Playing = false;
        }

        public MainModule main => new MainModule(this);
        public ShapeModule shape => new ShapeModule(this);

        // The modules are views onto the system's own values, as in Unity.
        public struct MainModule
        {
            readonly ParticleSystem m_System;
            internal MainModule(ParticleSystem system) { m_System = system; }

            public ParticleSystemStopAction stopAction { get => m_System.m_StopAction; set => m_System.m_StopAction = value; }
            public MinMaxCurve startSize { get => m_System.m_StartSize; set => m_System.m_StartSize = value; }
        }

        public struct ShapeModule
        {
            readonly ParticleSystem m_System;
            internal ShapeModule(ParticleSystem system) { m_System = system; }

            public ParticleSystemShapeType shapeType { get => m_System.m_ShapeType; set => m_System.m_ShapeType = value; }
            public MeshRenderer meshRenderer { get => m_System.m_ShapeMeshRenderer; set => m_System.m_ShapeMeshRenderer = value; }
            public SkinnedMeshRenderer skinnedMeshRenderer { get => m_System.m_ShapeSkinnedMeshRenderer; set => m_System.m_ShapeSkinnedMeshRenderer = value; }
        }

        [Serializable]
        public struct MinMaxCurve
        {
            float m_ConstantMin;
            float m_ConstantMax;

            public MinMaxCurve(float constant) { m_ConstantMin = m_ConstantMax = constant; }

            public float constantMin { get => m_ConstantMin; set => m_ConstantMin = value; }
            public float constantMax { get => m_ConstantMax; set => m_ConstantMax = value; }
        }

        [Serializable]
        public struct MinMaxGradient
        {
        }
    }
}
