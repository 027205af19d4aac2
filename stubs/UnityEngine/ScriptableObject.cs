// Stand-in for the Unity engine: ScriptableObject, a data object outside any scene.
using System;

namespace UnityEngine
{
    public class ScriptableObject : Object
    {
        public ScriptableObject() { }

        public static T CreateInstance<T>() where T : ScriptableObject => (T)CreateInstance(typeof(T));

        public static ScriptableObject CreateInstance(Type type)
        {
            if (type == null || !typeof(ScriptableObject).IsAssignableFrom(type) || type.IsAbstract) return null;
            var so = (ScriptableObject)Activator.CreateInstance(type, true);
            FieldRules.FillDefaults(so);
            Created(so);
            return so;
        }

        // Awake and OnEnable, as Unity calls them when it makes or loads one.
        internal static void Created(ScriptableObject so)
        {
            var m = Messages.Of(so.GetType());
            EngineLoop.Call(so, m.Awake);
            EngineLoop.Call(so, m.OnEnable);
        }
    }
}
