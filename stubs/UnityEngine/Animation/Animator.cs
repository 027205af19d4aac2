// Stand-in for the Unity engine: Animator (parameters, layer weights and played states kept; nothing is animated), AnimatorStateInfo, RuntimeAnimatorController, StateMachineBehaviour.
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
        public void SetTrigger(string name) => m_Parameters[Hash(name)] = true;
        public void SetTrigger(int id) => m_Parameters[id] = true;
        public void ResetTrigger(string name) => m_Parameters[Hash(name)] = false;
        public void ResetTrigger(int id) => m_Parameters[id] = false;

        // The base layer weighs 1 unless set; the others 0.
        public float GetLayerWeight(int layerIndex) => m_LayerWeights.TryGetValue(layerIndex, out var w) ? w : (layerIndex == 0 ? 1f : 0f);
        public void SetLayerWeight(int layerIndex, float weight) => m_LayerWeights[layerIndex] = weight;

        public void Play(string stateName) => Play(stateName, -1, float.NegativeInfinity);
        public void Play(string stateName, int layer, float normalizedTime) => m_States[layer < 0 ? 0 : layer] = Hash(stateName);

        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) =>
            new AnimatorStateInfo { m_NameHash = m_States.TryGetValue(layerIndex, out int h) ? h : 0 };

        // There is no avatar: no bone is found, and bone and IK settings are only kept.
        public Transform GetBoneTransform(HumanBodyBones humanBoneId) => null;
        public void SetBoneLocalRotation(HumanBodyBones humanBoneId, Quaternion rotation) { }
        public void SetIKPosition(AvatarIKGoal goal, Vector3 goalPosition) => m_IK[goal] = (goalPosition, m_IK.TryGetValue(goal, out var v) ? v.weight : 0f);
        public void SetIKPositionWeight(AvatarIKGoal goal, float value) => m_IK[goal] = (m_IK.TryGetValue(goal, out var v) ? v.position : Vector3.zero, value);
    }
}
