// Stand-in for the Unity engine: the object registry and player loop behind GameObject and MonoBehaviour
// (lifecycle calls, Start queue, end-of-frame destroys, Instantiate's deep copy, coroutines, Invoke, SendMessage).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Threading;
using UnityEngine.Events;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    // The lifecycle methods of one type, found by name (any access) once.
    internal sealed class Messages
    {
        static readonly Dictionary<Type, Messages> s_Cache = new Dictionary<Type, Messages>();

        public MethodInfo Awake, OnEnable, Start, FixedUpdate, Update, LateUpdate, OnDisable, OnDestroy;
        public MethodInfo OnApplicationQuit, OnAnimatorMove;
        public int Order;
        public bool Any;

        public static Messages Of(Type type)
        {
            if (s_Cache.TryGetValue(type, out var m)) return m;
            m = new Messages
            {
                Awake = Find(type, "Awake", 0),
                OnEnable = Find(type, "OnEnable", 0),
                Start = Find(type, "Start", 0),
                FixedUpdate = Find(type, "FixedUpdate", 0),
                Update = Find(type, "Update", 0),
                LateUpdate = Find(type, "LateUpdate", 0),
                OnDisable = Find(type, "OnDisable", 0),
                OnDestroy = Find(type, "OnDestroy", 0),
                OnApplicationQuit = Find(type, "OnApplicationQuit", 0),
                OnAnimatorMove = Find(type, "OnAnimatorMove", 0),
                Order = type.GetCustomAttribute<DefaultExecutionOrder>(true)?.order ?? 0,
            };
            m.Any = m.Awake != null || m.OnEnable != null || m.Start != null || m.FixedUpdate != null || m.Update != null ||
                    m.LateUpdate != null || m.OnDisable != null || m.OnDestroy != null || m.OnApplicationQuit != null || m.OnAnimatorMove != null;
            s_Cache[type] = m;
            return m;
        }

        internal static MethodInfo Find(Type type, string name, int parameterCount)
        {
            for (Type t = type; t != null && t != typeof(Object); t = t.BaseType)
                foreach (var method in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (method.Name == name && !method.IsGenericMethodDefinition && method.GetParameters().Length == parameterCount)
                        return method;
            return null;
        }
    }

    // Like Unity's, the continuations of awaits started on the engine's thread come back to it, and run each frame.
    internal sealed class EngineSynchronizationContext : SynchronizationContext
    {
        readonly System.Collections.Concurrent.ConcurrentQueue<KeyValuePair<SendOrPostCallback, object>> m_Queue =
            new System.Collections.Concurrent.ConcurrentQueue<KeyValuePair<SendOrPostCallback, object>>();
        internal int m_ThreadId = Thread.CurrentThread.ManagedThreadId;

        public override void Post(SendOrPostCallback d, object state) => m_Queue.Enqueue(new KeyValuePair<SendOrPostCallback, object>(d, state));

        public override void Send(SendOrPostCallback d, object state)
        {
            if (Thread.CurrentThread.ManagedThreadId == m_ThreadId) { d(state); return; }
            using (var done = new ManualResetEventSlim())
            {
                Post(s => { try { d(s); } finally { done.Set(); } }, state);
                done.Wait();
            }
        }

        public override SynchronizationContext CreateCopy() => this;

        // Runs what was posted before this call.
        internal void Execute()
        {
            int count = m_Queue.Count;
            for (int i = 0; i < count && m_Queue.TryDequeue(out var work); i++)
            {
                try { work.Key(work.Value); }
                catch (Exception e) { EngineLoop.Report(e); }
            }
        }

    }

    internal static class EngineLoop
    {
        internal static readonly EngineSynchronizationContext s_Context = new EngineSynchronizationContext();

        // Game code run by the engine runs with the engine's synchronization context; the caller's comes back after.
        internal static void WithContext(Action run)
        {
            SynchronizationContext previous = SynchronizationContext.Current;
            s_Context.m_ThreadId = Thread.CurrentThread.ManagedThreadId;
            SynchronizationContext.SetSynchronizationContext(s_Context);
            try { run(); }
            finally { SynchronizationContext.SetSynchronizationContext(previous); }
        }

        // Live (non-asset) objects in creation order, and the components with lifecycle methods, by execution order.
        static readonly List<GameObject> s_Objects = new List<GameObject>();
        static readonly List<Component> s_Components = new List<Component>();
        static readonly List<Component> s_StartQueue = new List<Component>();
        static readonly List<Object> s_DestroyQueue = new List<Object>();
        static readonly List<KeyValuePair<Object, double>> s_DelayedDestroys = new List<KeyValuePair<Object, double>>();
        static readonly List<Coroutine> s_Coroutines = new List<Coroutine>();
        static readonly List<InvokeEntry> s_Invokes = new List<InvokeEntry>();
        static bool s_SomethingDestroyed;
        static long s_FixedStepCount;

        // While a scene builder runs, Awake/OnEnable wait until it is done; while a prefab builder runs, new objects are assets.
        internal static int s_DeferDepth;
        internal static int s_PrefabDepth;
        static readonly List<GameObject> s_Deferred = new List<GameObject>();

        sealed class InvokeEntry
        {
            public MonoBehaviour Owner;
            public string Method;
            public double Time;
            public float Rate;
            public int Frame;
            public bool Cancelled;
        }

        internal static IEnumerable<GameObject> LiveObjects()
        {
            foreach (var go in s_Objects.ToArray())
                if (!go.m_Destroyed) yield return go;
        }

        // ---- errors in game code ----

        internal static void Report(Exception e)
        {
            if (e is TargetInvocationException tie && tie.InnerException != null) e = tie.InnerException;
            // When EngineHost.ThrowExceptions is set, the exception escapes Call to whatever drove
            // the loop, keeping its original stack. Unity instead only logs exceptions thrown from
            // its messages and goes on with the frame.
            if (EngineHost.ThrowExceptions) ExceptionDispatchInfo.Capture(e).Throw();
            Debug.LogException(e);
        }

        internal static object Call(object target, MethodInfo method, object[] args = null)
        {
            if (method == null) return null;
            try
            {
                return method.Invoke(target, BindingFlags.DoNotWrapExceptions, null, args, null);
            }
            catch (Exception e)
            {
                Report(e);
                return null;
            }
        }

        // ---- registration ----

        internal static void RegisterNew(GameObject go)
        {
            if (s_PrefabDepth > 0) { go.m_IsAsset = true; return; }
            go.m_Scene = SceneManager.SceneForNewObjects();
            s_Objects.Add(go);
            if (s_DeferDepth > 0) s_Deferred.Add(go);
        }

        static void RegisterComponent(Component c)
        {
            var m = Messages.Of(c.GetType());
            if (!m.Any) return;
            int i = s_Components.Count;
            while (i > 0 && Messages.Of(s_Components[i - 1].GetType()).Order > m.Order) i--;
            s_Components.Insert(i, c);
        }

        internal static int RootSiblingIndex(GameObject go)
        {
            int index = 0;
            foreach (var o in s_Objects)
            {
                if (o == go) return index;
                if (!o.m_Destroyed && o.m_Transform.m_Parent == null && o.m_Scene == go.m_Scene) index++;
            }
            return index;
        }

        internal static List<GameObject> Roots(SceneData scene)
        {
            var roots = new List<GameObject>();
            foreach (var go in s_Objects)
                if (!go.m_Destroyed && go.m_Transform.m_Parent == null && go.m_Scene == scene) roots.Add(go);
            return roots;
        }

        internal static IEnumerable<Object> FindObjects(Type type, bool includeInactive)
        {
            if (typeof(GameObject).IsAssignableFrom(type))
            {
                foreach (var go in LiveObjects())
                    if (includeInactive || go.activeInHierarchy) yield return go;
                yield break;
            }
            foreach (var go in LiveObjects())
            {
                if (!includeInactive && !go.activeInHierarchy) continue;
                foreach (var c in go.m_Components.ToArray())
                    if (type.IsInstanceOfType(c)) yield return c;
            }
        }

        // ---- components ----

        internal static Component AddComponent(GameObject go, Type type)
        {
            if (type == null || !typeof(Component).IsAssignableFrom(type) || type.IsAbstract || type.IsInterface)
            {
                Debug.LogError("AddComponent asking for invalid type" + (type == null ? "" : " '" + type.Name + "'"));
                return null;
            }
            if (type == typeof(Transform)) return go.m_Transform;
            if (type == typeof(RectTransform))
            {
                if (go.m_Transform is RectTransform existing) return existing;
                return ReplaceWithRectTransform(go);
            }
            if (type.IsDefined(typeof(DisallowMultipleComponent), true))
                foreach (var other in go.m_Components)
                    if (other.GetType() == type)
                    {
                        Debug.LogWarning("Can't add component '" + type.Name + "' to " + go.name + " because such a component is already added to the game object!");
                        return null;
                    }
            foreach (RequireComponent req in type.GetCustomAttributes(typeof(RequireComponent), true))
                foreach (var needed in new[] { req.m_Type0, req.m_Type1 })
                    if (needed != null && go.GetComponent(needed) == null) AddComponent(go, needed);
            var c = (Component)Activator.CreateInstance(type, true);
            c.m_GameObject = go;
            go.m_Components.Add(c);
            FieldRules.FillDefaults(c);
            if (go.m_IsAsset) return c;
            RegisterComponent(c);
            if (s_DeferDepth == 0 && go.activeInHierarchy) Wake(c);
            return c;
        }

        static RectTransform ReplaceWithRectTransform(GameObject go)
        {
            Transform old = go.m_Transform;
            var rt = new RectTransform();
            rt.m_Parent = old.m_Parent;
            if (old.m_Parent != null) old.m_Parent.m_Children[old.m_Parent.m_Children.IndexOf(old)] = rt;
            foreach (var child in old.m_Children) { child.m_Parent = rt; rt.m_Children.Add(child); }
            rt.localPosition = old.localPosition;
            rt.m_LocalRotation = old.m_LocalRotation;
            rt.m_LocalScale = old.m_LocalScale;
            go.SetTransform(rt);
            old.m_Destroyed = true;
            return rt;
        }

        // ---- activation ----

        static void Wake(Component c)
        {
            var m = Messages.Of(c.GetType());
            GameObject go = c.m_GameObject;
            if (!c.m_Awoken)
            {
                c.m_Awoken = true;
                Call(c, m.Awake);
            }
            if (c.m_Destroyed || !go.activeInHierarchy) return;
            if (c.IsEnabledForLifecycle && !c.m_EnableCalled)
            {
                c.m_EnableCalled = true;
                Call(c, m.OnEnable);
            }
            QueueStart(c);
        }

        static void QueueStart(Component c)
        {
            if (c.m_Started || c.m_InStartQueue || !Messages.Of(c.GetType()).Any) return;
            c.m_InStartQueue = true;
            s_StartQueue.Add(c);
        }

        // The object has just become active in the hierarchy (or was made so): wake what has not woken.
        internal static void Activate(GameObject go)
        {
            if (go.m_IsAsset || go.m_Destroyed || s_DeferDepth > 0 || !go.activeInHierarchy) return;
            foreach (var c in go.m_Components.ToArray())
            {
                if (c.m_Destroyed || !go.activeInHierarchy) continue;
                Wake(c);
            }
            foreach (var child in go.m_Transform.m_Children.ToArray())
                if (child.m_GameObject.m_ActiveSelf) Activate(child.m_GameObject);
        }

        // The object has just stopped being active in the hierarchy.
        internal static void Deactivate(GameObject go)
        {
            if (go.m_IsAsset || go.m_Destroyed) return;
            foreach (var c in go.m_Components.ToArray())
            {
                if (c.m_EnableCalled)
                {
                    c.m_EnableCalled = false;
                    Call(c, Messages.Of(c.GetType()).OnDisable);
                }
                if (c is MonoBehaviour mb) StopCoroutines(mb, co => true);
            }
            foreach (var child in go.m_Transform.m_Children.ToArray())
                if (child.m_GameObject.m_ActiveSelf) Deactivate(child.m_GameObject);
        }

        internal static void EnabledChanged(Component c)
        {
            GameObject go = c.m_GameObject;
            if (go == null || go.m_IsAsset || c.m_Destroyed || s_DeferDepth > 0 || !go.activeInHierarchy || !c.m_Awoken) return;
            if (c.IsEnabledForLifecycle && !c.m_EnableCalled)
            {
                c.m_EnableCalled = true;
                Call(c, Messages.Of(c.GetType()).OnEnable);
                QueueStart(c);
            }
            else if (!c.IsEnabledForLifecycle && c.m_EnableCalled)
            {
                c.m_EnableCalled = false;
                Call(c, Messages.Of(c.GetType()).OnDisable);
            }
        }

        // Runs a builder with Awake/OnEnable held back until it returns, as a scene's objects wake together.
        internal static void Deferred(Action build)
        {
            s_DeferDepth++;
            try { build(); }
            finally { s_DeferDepth--; }
            if (s_DeferDepth > 0) return;
            var made = s_Deferred.ToArray();
            s_Deferred.Clear();
            foreach (var go in made) Activate(go);
        }

        // Runs a prefab builder: the objects it makes are assets (no lifecycle, not found by Find).
        internal static GameObject BuildAsset(Func<GameObject> build)
        {
            s_PrefabDepth++;
            try { return build(); }
            finally { s_PrefabDepth--; }
        }

        // ---- destroying ----

        internal static void QueueDestroy(Object obj, float delay)
        {
            if (delay > 0f) s_DelayedDestroys.Add(new KeyValuePair<Object, double>(obj, Time.s_Time + delay));
            else s_DestroyQueue.Add(obj);
        }

        internal static void ProcessDestroys()
        {
            for (int i = s_DelayedDestroys.Count - 1; i >= 0; i--)
                if (s_DelayedDestroys[i].Value <= Time.s_Time)
                {
                    s_DestroyQueue.Add(s_DelayedDestroys[i].Key);
                    s_DelayedDestroys.RemoveAt(i);
                }
            while (s_DestroyQueue.Count > 0)
            {
                var batch = s_DestroyQueue.ToArray();
                s_DestroyQueue.Clear();
                foreach (var o in batch) DestroyNow(o);
            }
            Compact();
        }

        static void Compact()
        {
            if (!s_SomethingDestroyed) return;
            s_SomethingDestroyed = false;
            s_Objects.RemoveAll(o => o.m_Destroyed);
            s_Components.RemoveAll(c => c.m_Destroyed);
            s_StartQueue.RemoveAll(c => c.m_Destroyed);
        }

        internal static void DestroyNow(Object obj)
        {
            if ((object)obj == null || obj.m_Destroyed) return;
            switch (obj)
            {
                case GameObject go:
                    if (go.activeInHierarchy) Deactivate(go);
                    DestroyTree(go);
                    Transform parent = go.m_Transform.m_Parent;
                    if (parent != null) parent.m_Children.Remove(go.m_Transform);
                    break;
                case Transform t:
                    Debug.LogError("Can't destroy Transform component of '" + t.name + "'. If you want to destroy the game object, please call 'Destroy' on the game object instead. Destroying the transform component is not allowed.");
                    break;
                case Component c:
                    if (c.m_EnableCalled)
                    {
                        c.m_EnableCalled = false;
                        Call(c, Messages.Of(c.GetType()).OnDisable);
                    }
                    if (c.m_Awoken) Call(c, Messages.Of(c.GetType()).OnDestroy);
                    if (c is MonoBehaviour mb) Forget(mb);
                    c.m_Destroyed = true;
                    c.m_GameObject?.m_Components.Remove(c);
                    s_SomethingDestroyed = true;
                    break;
                default:
                    var m = Messages.Of(obj.GetType());
                    Call(obj, m.OnDisable);
                    Call(obj, m.OnDestroy);
                    obj.m_Destroyed = true;
                    break;
            }
        }

        static void DestroyTree(GameObject go)
        {
            foreach (var c in go.m_Components.ToArray())
            {
                if (c.m_Awoken && !c.m_Destroyed) Call(c, Messages.Of(c.GetType()).OnDestroy);
                if (c is MonoBehaviour mb) Forget(mb);
            }
            foreach (var child in go.m_Transform.m_Children.ToArray())
                if (!child.m_GameObject.m_Destroyed) DestroyTree(child.m_GameObject);
            foreach (var c in go.m_Components) c.m_Destroyed = true;
            go.m_Destroyed = true;
            s_SomethingDestroyed = true;
        }

        static void Forget(MonoBehaviour mb)
        {
            StopCoroutines(mb, co => true);
            CancelInvokes(mb, null);
        }

        // Destroys every object of a scene now (scene unload).
        internal static void DestroyScene(SceneData scene)
        {
            foreach (var root in Roots(scene)) DestroyNow(root);
            // Objects made by OnDestroy into the closing scene go with it, as Unity cleans them up.
            var left = Roots(scene);
            if (left.Count > 0) Debug.LogWarning("Some objects were not cleaned up when closing the scene. (Did you spawn new GameObjects from OnDestroy?)");
            foreach (var root in left) DestroyNow(root);
            Compact();
        }

        // ---- Instantiate ----

        internal static Object Instantiate(Object original, Transform parent, bool worldPositionStays, Vector3? position, Quaternion? rotation)
        {
            if (original == null) throw new ArgumentException("The Object you want to instantiate is null.");
            if (original is ScriptableObject so)
            {
                var copy = (ScriptableObject)Activator.CreateInstance(so.GetType(), true);
                FieldRules.CopyFields(so, copy, new Dictionary<Object, Object>());
                copy.m_Name = so.name + "(Clone)";
                ScriptableObject.Created(copy);
                return copy;
            }
            if (!(original is GameObject) && !(original is Component))
            {
                // An asset (controller, material, ...): a copy of its fields.
                var copy = (Object)FieldRules.New(original.GetType());
                FieldRules.CopyFields(original, copy, new Dictionary<Object, Object>());
                copy.m_Name = original.name + "(Clone)";
                return copy;
            }
            GameObject source = original as GameObject ?? (original as Component)?.gameObject;

            var map = new Dictionary<Object, Object>();
            GameObject clone = CloneTree(source, map);
            foreach (var pair in map)
                if (pair.Key is Component from && !(from is Transform))
                    FieldRules.CopyFields(from, pair.Value, map);
            clone.m_Name = source.m_Name + "(Clone)";

            Transform src = source.m_Transform, dst = clone.m_Transform;
            if (parent != null)
            {
                dst.m_Parent = parent;
                parent.m_Children.Add(dst);
            }
            if (position.HasValue)
            {
                dst.position = position.Value;
                dst.rotation = rotation.Value;
            }
            else if (parent == null || worldPositionStays)
            {
                dst.position = src.position;
                dst.rotation = src.rotation;
            }

            Register(clone);
            if (!clone.m_IsAsset)
            {
                if (s_DeferDepth > 0) s_Deferred.Add(clone);
                else Activate(clone);
            }
            return map[original];
        }

        static GameObject CloneTree(GameObject source, Dictionary<Object, Object> map)
        {
            Transform st = source.m_Transform;
            var tr = (Transform)Activator.CreateInstance(st.GetType(), true);
            var go = new GameObject(tr)
            {
                m_Name = source.m_Name,
                m_ActiveSelf = source.m_ActiveSelf,
                tag = source.tag,
                isStatic = source.isStatic,
                hideFlags = source.hideFlags,
            };
            go.layer = source.layer;
            tr.m_LocalPosition = st.m_LocalPosition;
            tr.m_LocalRotation = st.m_LocalRotation;
            tr.m_LocalScale = st.m_LocalScale;
            if (st is RectTransform srt) ((RectTransform)tr).CopyValuesFrom(srt);
            map[source] = go;
            map[st] = tr;
            foreach (var c in source.m_Components)
            {
                if (c is Transform) continue;
                var copy = (Component)Activator.CreateInstance(c.GetType(), true);
                copy.m_GameObject = go;
                if (c is Behaviour b) ((Behaviour)copy).m_Enabled = b.m_Enabled;
                go.m_Components.Add(copy);
                map[c] = copy;
            }
            foreach (var child in st.m_Children)
            {
                GameObject childCopy = CloneTree(child.m_GameObject, map);
                childCopy.m_Transform.m_Parent = tr;
                tr.m_Children.Add(childCopy.m_Transform);
            }
            return go;
        }

        static void Register(GameObject go)
        {
            if (s_PrefabDepth > 0) go.m_IsAsset = true;
            else
            {
                go.m_Scene = SceneManager.SceneForNewObjects();
                s_Objects.Add(go);
                foreach (var c in go.m_Components) RegisterComponent(c);
            }
            foreach (var child in go.m_Transform.m_Children) Register(child.m_GameObject);
        }

        // ---- the frame ----

        static bool Runs(Component c)
        {
            if (c.m_Destroyed || !c.m_Started || !c.IsEnabledForLifecycle) return false;
            GameObject go = c.m_GameObject;
            return go != null && go.activeInHierarchy;
        }

        internal static void RunStarts()
        {
            while (s_StartQueue.Count > 0)
            {
                var batch = s_StartQueue.ToArray();
                s_StartQueue.Clear();
                foreach (var c in batch)
                {
                    c.m_InStartQueue = false;
                    if (c.m_Destroyed || c.m_Started || !c.IsEnabledForLifecycle || !c.m_GameObject.activeInHierarchy) continue;
                    c.m_Started = true;
                    if (Call(c, Messages.Of(c.GetType()).Start) is IEnumerator routine && c is MonoBehaviour mb && mb.m_GameObject.activeInHierarchy)
                        StartCoroutine(mb, routine, "Start");
                }
            }
        }

        internal static void CallAll(Func<Messages, MethodInfo> which)
        {
            foreach (var c in s_Components.ToArray())
            {
                MethodInfo m = which(Messages.Of(c.GetType()));
                if (m != null && Runs(c)) Call(c, m);
            }
        }

        // The animation step: an enabled Animator hands its (here still) root motion to OnAnimatorMove of the
        // scripts on its object, which then place the object themselves.
        internal static void AnimatorMoves()
        {
            foreach (var c in s_Components.ToArray())
            {
                MethodInfo m = Messages.Of(c.GetType()).OnAnimatorMove;
                if (m == null || !Runs(c)) continue;
                var animator = c.m_GameObject.GetComponent<Animator>();
                if (animator != null && animator.isActiveAndEnabled) Call(c, m);
            }
        }

        // Sends an application message (quit) to every live component that takes it.
        internal static void CallAllAlive(Func<Messages, MethodInfo> which, object[] args)
        {
            foreach (var c in s_Components.ToArray())
            {
                MethodInfo m = which(Messages.Of(c.GetType()));
                if (m != null && !c.m_Destroyed && c.m_Awoken) Call(c, m, args);
            }
        }

        internal static void FixedSteps()
        {
            // Every fixed step owed since the last frame runs, with no cap, while Unity limits a
            // frame's fixed steps through Time.maximumDeltaTime. For example, with fixedDeltaTime
            // 0.02, fixed time 0.00 and time 0.05, two steps run and fixed time ends at 0.04.
            while (Time.s_FixedTime + Time.fixedDeltaTime <= Time.s_Time + 1e-9)
            {
                Time.s_FixedTime += Time.fixedDeltaTime;
                Time.s_InFixedStep = true;
                try
                {
                    s_FixedStepCount++;
                    RunStarts();
                    CallAll(m => m.FixedUpdate);
                    EngineHost.RunFixedStepHooks();
                    ResumeCoroutines(Coroutine.Wait.FixedUpdate);
                }
                finally { Time.s_InFixedStep = false; }
            }
        }

        // ---- coroutines ----

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string methodName)
        {
            if (owner.m_GameObject == null || !owner.m_GameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + owner.name + "' is inactive!");
                return null;
            }
            var co = new Coroutine { m_Owner = owner, m_Routine = routine, m_MethodName = methodName };
            co.m_Stack.Push(routine);
            s_Coroutines.Add(co);
            Step(co);
            return co;
        }

        static void Step(Coroutine co)
        {
            while (!co.m_Done)
            {
                if (co.m_Stack.Count == 0) { co.m_Done = true; return; }
                IEnumerator top = co.m_Stack.Peek();
                bool more;
                try { more = top.MoveNext(); }
                catch (Exception e)
                {
                    co.m_Done = true;
                    Report(e);
                    return;
                }
                if (co.m_Done) return;
                if (!more) { co.m_Stack.Pop(); continue; }
                object y = top.Current;
                co.m_YieldFrame = Time.frameCount;
                co.m_YieldFixedStep = s_FixedStepCount;
                co.m_WaitOn = null;
                switch (y)
                {
                    case WaitForSeconds w:
                        co.m_Wait = Coroutine.Wait.Seconds;
                        co.m_ResumeAt = Time.timeAsDouble + w.m_Seconds;
                        return;
                    case WaitForFixedUpdate _:
                        co.m_Wait = Coroutine.Wait.FixedUpdate;
                        return;
                    case WaitForEndOfFrame _:
                        co.m_Wait = Coroutine.Wait.EndOfFrame;
                        return;
                    case Coroutine other:
                        // As in Unity, a coroutine that is already over still holds the yielder to the next frame.
                        if (other.m_Done) { co.m_Wait = Coroutine.Wait.NextFrame; return; }
                        co.m_Wait = Coroutine.Wait.Coroutine;
                        co.m_WaitOn = other;
                        return;
                    case AsyncOperation op:
                        if (op.isDone) continue;
                        co.m_Wait = Coroutine.Wait.AsyncOperation;
                        co.m_WaitOn = op;
                        return;
                    case IEnumerator nested:
                        co.m_Stack.Push(nested);
                        continue;
                    default:
                        co.m_Wait = Coroutine.Wait.NextFrame;
                        return;
                }
            }
        }

        internal static void ResumeCoroutines(Coroutine.Wait pass)
        {
            foreach (var co in s_Coroutines.ToArray())
            {
                if (co.m_Done) continue;
                if (co.m_Owner.m_Destroyed || !co.m_Owner.m_GameObject.activeInHierarchy) { co.m_Done = true; continue; }
                bool ready;
                switch (co.m_Wait)
                {
                    case Coroutine.Wait.FixedUpdate: ready = pass == Coroutine.Wait.FixedUpdate && s_FixedStepCount > co.m_YieldFixedStep; break;
                    case Coroutine.Wait.EndOfFrame: ready = pass == Coroutine.Wait.EndOfFrame; break;
                    case Coroutine.Wait.Seconds: ready = pass == Coroutine.Wait.NextFrame && Time.frameCount > co.m_YieldFrame && Time.timeAsDouble >= co.m_ResumeAt; break;
                    case Coroutine.Wait.Coroutine: ready = pass == Coroutine.Wait.NextFrame && ((Coroutine)co.m_WaitOn).m_Done; break;
                    case Coroutine.Wait.AsyncOperation: ready = pass == Coroutine.Wait.NextFrame && ((AsyncOperation)co.m_WaitOn).isDone; break;
                    default: ready = pass == Coroutine.Wait.NextFrame && Time.frameCount > co.m_YieldFrame; break;
                }
                if (ready) Step(co);
            }
            s_Coroutines.RemoveAll(c => c.m_Done);
        }

        internal static void StopCoroutines(MonoBehaviour owner, Predicate<Coroutine> which)
        {
            foreach (var co in s_Coroutines)
                if (co.m_Owner == (object)owner && !co.m_Done && which(co)) co.m_Done = true;
        }

        // ---- Invoke ----

        internal static void AddInvoke(MonoBehaviour owner, string method, float time, float rate)
        {
            s_Invokes.Add(new InvokeEntry { Owner = owner, Method = method, Time = Time.timeAsDouble + Math.Max(0f, time), Rate = rate, Frame = Time.frameCount });
        }

        internal static void CancelInvokes(MonoBehaviour owner, string method)
        {
            foreach (var e in s_Invokes)
                if (e.Owner == (object)owner && (method == null || e.Method == method)) e.Cancelled = true;
        }

        internal static void RunInvokes()
        {
            foreach (var e in s_Invokes.ToArray())
            {
                if (e.Cancelled) continue;
                if (e.Owner.m_Destroyed) { e.Cancelled = true; continue; }
                if (e.Frame >= Time.frameCount || Time.timeAsDouble < e.Time) continue;
                if (e.Rate > 0f) { e.Time += e.Rate; e.Frame = Time.frameCount; }
                else e.Cancelled = true;
                var method = Messages.Find(e.Owner.GetType(), e.Method, 0);
                if (method == null) { Debug.LogError("Trying to Invoke method: " + e.Owner.GetType().Name + "." + e.Method + " couldn't be called."); continue; }
                Call(e.Owner, method);
            }
            s_Invokes.RemoveAll(e => e.Cancelled);
        }

        // ---- SendMessage ----

        // A method of that name taking the value (or nothing), any access, most derived first.
        internal static MethodInfo FindMessage(Type type, string name, object value)
        {
            MethodInfo none = null;
            for (Type t = type; t != null && t != typeof(Object); t = t.BaseType)
                foreach (var method in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (method.Name != name || method.IsGenericMethodDefinition) continue;
                    var ps = method.GetParameters();
                    if (ps.Length == 1 && (value == null ? !ps[0].ParameterType.IsValueType : ps[0].ParameterType.IsInstanceOfType(value))) return method;
                    if (ps.Length == 0 && none == null) none = method;
                }
            return none;
        }

        internal static bool SendMessage(GameObject go, string name, object value)
        {
            if (!go.activeInHierarchy) return false;
            bool any = false;
            foreach (var c in go.m_Components.ToArray())
            {
                if (!(c is MonoBehaviour mb) || c.m_Destroyed) continue;
                var method = FindMessage(c.GetType(), name, value);
                if (method == null) continue;
                any = true;
                object result = Call(c, method, method.GetParameters().Length == 1 ? new[] { value } : null);
                if (result is IEnumerator routine && go.activeInHierarchy) StartCoroutine(mb, routine, name);
            }
            return any;
        }
    }
}
