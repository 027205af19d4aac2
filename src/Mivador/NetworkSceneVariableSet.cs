/*
 * Key-value store for scene values set over the network, reached through a lazily created
 * `current` instance. Values come in through Set, and TryGet reads them back with a fallback
 * default.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Mivador
{
    public class NetworkSceneVariableSet : MonoBehaviour
    {
        private static NetworkSceneVariableSet m_static;
        private readonly Dictionary<string, object> m_dict = new Dictionary<string, object>();

        public static NetworkSceneVariableSet current
        {
            get
            {
                // Spawns a fresh instance from Resources whenever the cached one is missing or
                // destroyed, so values held by a destroyed instance are gone.
                if (null == m_static || null == m_static.gameObject)
                {
                    m_static = Instantiate(Resources.Load<GameObject>("Game/Units/NetworkSceneVariableSet"), Vector3.zero, Quaternion.identity).GetComponent<NetworkSceneVariableSet>();
                }
                return m_static;
            }
        }

        public void Set(string key, object value)
        {
            // Empty keys and null values are ignored, so setting null never clears a key.
            if (string.IsNullOrEmpty(key) || null == value)
                return;
            m_dict[key] = value;
        }

        /// <summary>
        /// Returns the default for an empty or unknown key and also when the stored value cannot be
        /// cast to T; a boxed int read as float fails to unbox and yields the default.
        /// </summary>
        public T TryGet<T>(string key, T @default = default)
        {
            if (string.IsNullOrEmpty(key))
                return @default;
            var v = @default;
            try
            {
                if (m_dict.TryGetValue(key, out var ov))
                {
                    v = (T)ov;
                }
            }
            catch
            {
            }
            return v;
        }
    }
}
