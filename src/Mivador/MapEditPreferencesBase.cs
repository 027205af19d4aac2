/*
 * Gives each preference asset type a lazily loaded default. The first read of DefaultPreference
 * looks for a DefaultLocationAttribute declared directly on T, loads an asset of type T from that
 * Resources path and calls Init on it. Each T has its own static cache, because statics are
 * separate for every closed generic type.
 */
using UnityEngine;

namespace Mivador
{
    /// <summary>
    /// 用于声明默认预设在Resources中的加载路径
    /// </summary>
    [System.AttributeUsage(System.AttributeTargets.Class, AllowMultiple = false, Inherited = false)]
    public class DefaultLocationAttribute : System.Attribute
    {
        public string DefaultLocation = string.Empty;
        public DefaultLocationAttribute(string defaultLocation)
        {
            DefaultLocation = defaultLocation;
        }
    }
    /// <summary>
    /// 地图编辑器偏好设置的基类，默认预设从Resources中加载.
    /// </summary>
    public abstract class MapEditPreferencesBase<T> : ScriptableObject where T : MapEditPreferencesBase<T>
    {
        private static T _defaultPreference;
        public static T DefaultPreference
        {
            get
            {
                // A failed load, or a type without the attribute, leaves the cache null, so every
                // later read tries again.
                if (_defaultPreference == null)
                {
                    try
                    {
                        object[] DefaultLocationAttr = typeof(T).GetCustomAttributes(typeof(DefaultLocationAttribute), false);
                        if (DefaultLocationAttr.Length > 0)
                        {
                            _defaultPreference = Resources.Load<T>((DefaultLocationAttr[0] as DefaultLocationAttribute).DefaultLocation);
                            if (_defaultPreference != null)
                                _defaultPreference.Init();
                        }
                    }
                    catch
                    {
                        // Any exception during the lookup or Init is only logged, and the getter
                        // then returns the cached value, which may be null.
                        Debug.LogError($"Load default preference of type {typeof(T)} failed.");
                    }
                }
                return _defaultPreference;
            }
        }
        public virtual void Init()
        {

        }

    }
}
