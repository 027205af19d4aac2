// Stand-in for the Unity engine: the surface the player (host/) and tests drive it through
// (start-up methods, scene and prefab builders, frames, input, quit, reset), and the hooks other stand-ins use.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class EngineHost
    {
        // ---- hooks for other stand-ins (physics, tweens, ...) ----

        // Called once per fixed step, after FixedUpdate (physics: trigger and collision events).
        internal static event Action FixedStep;
        // Called once per frame, after Update and the coroutines, before LateUpdate (tweens, agents, ...).
        internal static event Action Frame;

        internal static void RunFixedStepHooks() => FixedStep?.Invoke();

        // ---- settings ----

        // Real time one frame takes; Time.deltaTime is this times Time.timeScale.
        const float FrameStep = 1f / 60f;

        // When true, an exception thrown by game code in a lifecycle call, coroutine or Invoke is rethrown
        // instead of logged (tests).
        public static bool ThrowExceptions { get; set; }

        // Set by Application.Quit.
        public static bool QuitRequested { get; internal set; }

        // ---- start-up ----

        public static void RegisterScene(string name, Action build) => SceneManager.Register(name, build);

        public static void RegisterPrefab(string resourcesPath, Func<GameObject> build) => Resources.RegisterPrefab(resourcesPath, build);

        // A prefab a scene refers to directly, not through Resources: an asset, kept out of the scenes.
        public static GameObject BuildPrefab(Func<GameObject> build) => EngineLoop.BuildAsset(build);

        // An event of the clip a prefab's animator plays for that state (or trigger): the function is sent to the
        // animator's object when the clip has played that many seconds.
        public static void AddClipEvent(Animator animator, string state, string function, float time) => animator.AddClipEvent(state, function, time);

        // Unity's start: the SubsystemRegistration, AfterAssembliesLoaded, BeforeSplashScreen and BeforeSceneLoad
        // methods, the first scene, then the AfterSceneLoad methods.
        public static void Boot(string firstScene, params Assembly[] assemblies) => EngineLoop.WithContext(() =>
        {
            RunInitializeMethods(assemblies, RuntimeInitializeLoadType.SubsystemRegistration);
            RunInitializeMethods(assemblies, RuntimeInitializeLoadType.AfterAssembliesLoaded);
            RunInitializeMethods(assemblies, RuntimeInitializeLoadType.BeforeSplashScreen);
            RunInitializeMethods(assemblies, RuntimeInitializeLoadType.BeforeSceneLoad);
            LoadScene(firstScene);
            RunInitializeMethods(assemblies, RuntimeInitializeLoadType.AfterSceneLoad);
        });

        static void RunInitializeMethods(IEnumerable<Assembly> assemblies, RuntimeInitializeLoadType loadType) => EngineLoop.WithContext(() =>
        {
            foreach (var assembly in assemblies)
            {
                Type[] types;
                try { types = assembly.GetTypes(); }
                catch (ReflectionTypeLoadException e) { types = Array.FindAll(e.Types, t => t != null); }
                foreach (var type in types)
                    foreach (var method in type.GetMethods(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        var attr = method.GetCustomAttribute<RuntimeInitializeOnLoadMethodAttribute>();
                        if (attr != null && attr.loadType == loadType && method.GetParameters().Length == 0 && !method.ContainsGenericParameters)
                            EngineLoop.Call(null, method);
                    }
            }
        });

        // Loads a scene now (single mode), as for the first scene.
        static void LoadScene(string name) => EngineLoop.WithContext(() =>
        {
            SceneManager.LoadScene(name, LoadSceneMode.Single);
            SceneManager.ProcessPending();
        });

        // ---- frames ----

        public static void RunFrame() => EngineLoop.WithContext(() =>
        {
            SceneManager.ProcessPending();
            Time.BeginFrame(FrameStep);
            EngineLoop.RunStarts();
            EngineLoop.FixedSteps();
            EngineLoop.RunStarts();
            EngineLoop.CallAll(m => m.Update);
            EngineLoop.RunInvokes();
            EngineLoop.s_Context.Execute();
            EngineLoop.ResumeCoroutines(Coroutine.Wait.NextFrame);
            Frame?.Invoke();
            EngineLoop.AnimatorMoves();
            EngineLoop.CallAll(m => m.LateUpdate);
            EngineLoop.ProcessDestroys();
            EngineLoop.ResumeCoroutines(Coroutine.Wait.EndOfFrame);
            EngineLoop.ProcessDestroys();
            Input.EndFrame();
        });

        public static void RunFrames(int count)
        {
            for (int i = 0; i < count && !QuitRequested; i++) RunFrame();
        }

        // Runs frames until that much real (unscaled) time has passed.
        public static void RunFor(float seconds)
        {
            double end = Time.s_UnscaledTime + seconds - 1e-9;
            while (Time.s_UnscaledTime < end && !QuitRequested) RunFrame();
        }

        // ---- input (takes effect in the next frame; presses last one frame) ----

        public static void SetKey(KeyCode key, bool down) => Input.SetKey(key, down);
        public static void SetMouseButton(int button, bool down) => Input.SetKey(KeyCode.Mouse0 + button, down);
        public static void SetMousePosition(Vector3 position) => Input.SetMousePosition(position);
        public static void Scroll(Vector2 delta) => Input.AddScroll(delta);
        public static void TypeText(string text) => Input.AddText(text);
        // The fingers on the screen from the next frame on (none: nothing touches).
        public static void SetTouches(params Touch[] touches) => Input.SetTouches(touches);

        // Names a layer (0-31), as the project's tag manager would; LayerMask.NameToLayer and GetMask read these.
        public static void SetLayerName(int layer, string name) => LayerMask.SetName(layer, name);

        // Adds a navigation agent type of the project (after Unity's Humanoid, 0) and gives its id.
        public static int AddAgentType(string name)
        {
            if (!AI.NavMesh.s_AgentTypes.Contains(name)) AI.NavMesh.s_AgentTypes.Add(name);
            return AI.NavMesh.s_AgentTypes.IndexOf(name);
        }

        // ---- looking at the world ----

        // The root objects of every loaded scene and of DontDestroyOnLoad.
        public static GameObject[] AllRoots() => SceneManager.AllRoots().ToArray();

        // ---- end ----

        // What Unity does on quitting: OnApplicationQuit to every script, and PlayerPrefs saved.
        public static void Quit() => EngineLoop.WithContext(() =>
        {
            EngineLoop.CallAllAlive(m => m.OnApplicationQuit, null);
            PlayerPrefs.Save();
            QuitRequested = true;
        });
    }
}
