// Stand-in for the Unity engine: UnityEngine.Events (UnityEvent with real listeners, UnityAction).
using System;
using System.Collections.Generic;

namespace UnityEngine.Events
{
    public delegate void UnityAction();
    public delegate void UnityAction<T0>(T0 arg0);
    public delegate void UnityAction<T0, T1>(T0 arg0, T1 arg1);

    [Serializable]
    public abstract class UnityEventBase
    {
        // Listeners whose target is an engine object are carried over to a copy made by Instantiate,
        // pointed at the copy of that object, as Unity does with listeners set up in a prefab.
        internal abstract void CopyListenersFrom(UnityEventBase source, Func<Object, Object> remap);

        /// <summary>
        /// Unlike Unity, where listeners added with AddListener are not serialized and never reach
        /// an Instantiate copy, here each listener whose target is an engine object is rebound to
        /// the remapped object; a listener on any other target is dropped.
        /// </summary>
        internal static List<D> CopyCalls<D>(List<D> calls, Func<Object, Object> remap) where D : Delegate
        {
            var copy = new List<D>();
            foreach (var call in calls)
                if (call.Target is Object target)
                    copy.Add((D)Delegate.CreateDelegate(typeof(D), remap(target), call.Method));
            return copy;
        }

        public abstract void RemoveAllListeners();
    }

    [Serializable]
    public class UnityEvent : UnityEventBase
    {
        [NonSerialized] List<UnityAction> m_Calls = new List<UnityAction>();

        public void AddListener(UnityAction call) => m_Calls.Add(call);
        public void RemoveListener(UnityAction call) => m_Calls.Remove(call);
        public override void RemoveAllListeners() => m_Calls.Clear();

        public void Invoke()
        {
            foreach (var call in m_Calls.ToArray()) call();
        }

        internal override void CopyListenersFrom(UnityEventBase source, Func<Object, Object> remap) =>
            m_Calls = CopyCalls(((UnityEvent)source).m_Calls, remap);
    }

    [Serializable]
    public class UnityEvent<T0> : UnityEventBase
    {
        [NonSerialized] List<UnityAction<T0>> m_Calls = new List<UnityAction<T0>>();

        public void AddListener(UnityAction<T0> call) => m_Calls.Add(call);
        public void RemoveListener(UnityAction<T0> call) => m_Calls.Remove(call);
        public override void RemoveAllListeners() => m_Calls.Clear();

        public void Invoke(T0 arg0)
        {
            foreach (var call in m_Calls.ToArray()) call(arg0);
        }

        internal override void CopyListenersFrom(UnityEventBase source, Func<Object, Object> remap) =>
            m_Calls = CopyCalls(((UnityEvent<T0>)source).m_Calls, remap);
    }
}
