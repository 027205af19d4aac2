// Stand-in for the Unity engine: Animator (parameters, layer weights and played states kept; nothing is animated,
// but the events of the clips a prefab gives its states are sent as they play), AnimatorStateInfo, RuntimeAnimatorController, StateMachineBehaviour.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum AvatarIKGoal
    {
        LeftHand = 2,
    }

    public enum HumanBodyBones
    {
        Hips = 0,
    }

    public class RuntimeAnimatorController : Object
    {
    }

    public struct AnimatorStateInfo
    {
        internal int m_NameHash;

        // Whether this is the state of that name.
        public bool IsName(string name) => m_NameHash != 0 && m_NameHash == Animator.Hash(name);
    }

    public abstract class StateMachineBehaviour : ScriptableObject
    {
        public virtual void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
        public virtual void OnStateUpdate(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
        public virtual void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
    }

    public class Animator : Behaviour
    {
        // An event of a clip: the function sent to the animator's object when the state (or the trigger that
        // starts it) has played that long. The player sets them on the prefabs it builds, as their clips carry them.
        [Serializable]
        internal struct ClipEvent
        {
            public int State;
            public string Function;
            public float Time;
        }

        List<ClipEvent> m_ClipEvents = new List<ClipEvent>();
        [NonSerialized] int m_Playing;
        [NonSerialized] float m_PlayTime;
        static readonly List<Animator> s_Playing = new List<Animator>();

        static Animator() => EngineHost.Frame += StepClipEvents;

        internal void AddClipEvent(string state, string function, float time) =>
            m_ClipEvents.Add(new ClipEvent { State = Hash(state), Function = function, Time = time });

        // A state with events starts playing its clip from the beginning; what was left of the one before is not sent.
        void PlayClip(int state)
        {
            if (!m_ClipEvents.Exists(e => e.State == state)) return;
            m_Playing = state;
            m_PlayTime = 0f;
            if (!s_Playing.Contains(this)) s_Playing.Add(this);
        }

        // The animation step: each playing clip moves on by the frame's time at the animator's speed and sends
        // the events it passes (SendMessage to the animator's object, as Unity does); one an event starts again keeps playing.
        static void StepClipEvents()
        {
            foreach (var animator in s_Playing.ToArray())
            {
                if (animator == null) { s_Playing.Remove(animator); continue; }
                if (!animator.isActiveAndEnabled) continue;
                float from = animator.m_PlayTime, to = from + UnityEngine.Time.deltaTime * animator.m_Speed;
                animator.m_PlayTime = to;
                int state = animator.m_Playing;
                bool more = false;
                foreach (var e in animator.m_ClipEvents.ToArray())
                {
                    if (e.State != state) continue;
                    if (e.Time > to) { more = true; continue; }
                    if (e.Time > from || (from == 0f && e.Time == 0f))
                    {
                        animator.gameObject.SendMessage(e.Function, null, SendMessageOptions.DontRequireReceiver);
                        if (animator == null || animator.m_Playing != state || animator.m_PlayTime != to) break;
                    }
                }
                if (!more && animator != null && animator.m_Playing == state && animator.m_PlayTime == to) s_Playing.Remove(animator);
            }
        }

        RuntimeAnimatorController m_Controller;
        float m_Speed = 1f;
        [NonSerialized] readonly Dictionary<int, object> m_Parameters = new Dictionary<int, object>();
        [NonSerialized] readonly Dictionary<int, float> m_LayerWeights = new Dictionary<int, float>();
        [NonSerialized] readonly Dictionary<int, int> m_States = new Dictionary<int, int>();
        [NonSerialized] readonly Dictionary<AvatarIKGoal, (Vector3 position, float weight)> m_IK = new Dictionary<AvatarIKGoal, (Vector3, float)>();

        public RuntimeAnimatorController runtimeAnimatorController { get => m_Controller; set => m_Controller = value; }
        public float speed { get => m_Speed; set => m_Speed = value; }

        // Unity's name hash (CRC-32 of the name).
        internal static int Hash(string name)
        {
            uint crc = 0xFFFFFFFFu;
            foreach (char ch in name ?? "")
            {
                crc ^= (byte)ch;
                for (int k = 0; k < 8; k++) crc = (crc & 1) != 0 ? 0xEDB88320u ^ (crc >> 1) : crc >> 1;
            }
            return (int)(crc ^ 0xFFFFFFFFu);
        }

        // Parameters are kept by their name hash, so names and ids reach the same ones.
        T Get<T>(int id) => m_Parameters.TryGetValue(id, out var v) && v is T t ? t : default;

        public void SetBool(string name, bool value) => m_Parameters[Hash(name)] = value;
        public bool GetBool(string name) => Get<bool>(Hash(name));
        public void SetFloat(string name, float value) => m_Parameters[Hash(name)] = value;
        public float GetFloat(string name) => Get<float>(Hash(name));
        public void SetInteger(string name, int value) => m_Parameters[Hash(name)] = value;
        public void SetTrigger(string name) => SetTrigger(Hash(name));
        public void SetTrigger(int id)
        {
            m_Parameters[id] = true;
            PlayClip(id);
        }
        public void ResetTrigger(string name) => m_Parameters[Hash(name)] = false;
        public void ResetTrigger(int id) => m_Parameters[id] = false;

        // The base layer weighs 1 unless set; the others 0.
        public float GetLayerWeight(int layerIndex) => m_LayerWeights.TryGetValue(layerIndex, out var w) ? w : (layerIndex == 0 ? 1f : 0f);
        public void SetLayerWeight(int layerIndex, float weight) => m_LayerWeights[layerIndex] = weight;

        public void Play(string stateName) => Play(stateName, -1, float.NegativeInfinity);
        public void Play(string stateName, int layer, float normalizedTime)
        {
            m_States[layer < 0 ? 0 : layer] = Hash(stateName);
            PlayClip(Hash(stateName));
        }

        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) =>
            new AnimatorStateInfo { m_NameHash = m_States.TryGetValue(layerIndex, out int h) ? h : 0 };

        // There is no avatar: no bone is found, and bone and IK settings are only kept.
        public Transform GetBoneTransform(HumanBodyBones humanBoneId) => null;
        public void SetBoneLocalRotation(HumanBodyBones humanBoneId, Quaternion rotation) { }
        public void SetIKPosition(AvatarIKGoal goal, Vector3 goalPosition) => m_IK[goal] = (goalPosition, m_IK.TryGetValue(goal, out var v) ? v.weight : 0f);
        public void SetIKPositionWeight(AvatarIKGoal goal, float value) => m_IK[goal] = (m_IK.TryGetValue(goal, out var v) ? v.position : Vector3.zero, value);
    }
}
