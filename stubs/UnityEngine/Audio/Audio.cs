// Stand-in for the Unity engine: AudioSource, AudioClip, AudioListener and UnityEngine.Audio's mixer group; values are kept and nothing is heard.
using System;

namespace UnityEngine
{
    public sealed class AudioClip : Object
    {
    }

    public static class AudioListener
    {
        public static float volume { get; set; } = 1f;
    }

    public sealed class AudioSource : Behaviour
    {
        AudioClip m_Clip;
        float m_Volume = 1f;
        float m_Pitch = 1f;
        float m_SpatialBlend;
        float m_MaxDistance = 500f;
        bool m_PlayOnAwake = true;
        bool m_Loop;
        [NonSerialized] bool m_Playing;

        public AudioClip clip { get => m_Clip; set => m_Clip = value; }
        public float volume { get => m_Volume; set => m_Volume = Mathf.Clamp01(value); }
        public float pitch { get => m_Pitch; set => m_Pitch = value; }
        public float spatialBlend { get => m_SpatialBlend; set => m_SpatialBlend = Mathf.Clamp01(value); }
        public float maxDistance { get => m_MaxDistance; set => m_MaxDistance = value; }
        public bool playOnAwake { get => m_PlayOnAwake; set => m_PlayOnAwake = value; }
        public bool loop { get => m_Loop; set => m_Loop = value; }

        // Playing is only a flag: no sound is made.
        public void Play() => m_Playing = m_Clip != null;
        public void PlayDelayed(float delay) => m_Playing = m_Clip != null;
    }
}

namespace UnityEngine.Audio
{
    public class AudioMixerGroup : Object
    {
    }
}
