/*
 * Keeps a set of AI child objects under one holder, keyed by object name, and EnableAI leaves at
 * most the named one active. Prefabs arrive either directly or by loading from the Resources "AI/"
 * folder. They are instantiated inactive under this transform, then recorded and enabled, and
 * asking again for a known name just switches to it. Init seeds the dictionary from children
 * already present and runs on Awake or on the first RegisterAI, guarded by _init. Unregistering
 * deactivates the object, forgets it and destroys it.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Mivador.Unit
{
    /// <summary>
    /// AI统一管理
    /// </summary>
    public class AIMgr : MonoBehaviour
    {
        /// <summary>
        /// Last object selected by EnableAI or ToggleSingleAI, or the last child seen by Init;
        /// unregistering does not clear it.
        /// </summary>
        public GameObject CurAI { get; private set; }

        /// <summary>
        /// Name-to-instance map; a second object with an already used name is never added, so names
        /// act as unique keys.
        /// </summary>
        protected Dictionary<string, GameObject> _dict = new Dictionary<string, GameObject>();

        protected bool _init;

        /// <summary>
        /// 父物体不为空时此方法确保返回不为空，即如果其下不存在AIMgr类型会创建一个
        /// </summary>
        /// <param name="parentGo"></param>
        /// <returns></returns>
        static public AIMgr CreateAIMgrIfNotExist(GameObject parentGo)
        {
            if (null == parentGo)
            {
                return null;
            }

            // Passing true also searches inactive children, so a disabled holder is reused rather
            // than duplicated.
            var ret = parentGo.GetComponentInChildren<AIMgr>(true);

            if (null != ret)
            {
                return ret;
            }

            var go = new GameObject() { name = "AIMgr" };
            go.ResetLocalPosRotScale(parentGo.transform);

            return go.AddComponent<AIMgr>();
        }

        public GameObject RegisterAIPrefab(GameObject prefab, bool enable = true)
        {
            if (null == prefab)
            {
                // With no prefab, EnableAI receives an empty name, which returns null at once and
                // changes no entry.
                EnableAI("", enable);
                return null;
            }

            var AIName = prefab.name;

            if (IsAIRegistered(AIName))
            {
                return EnableAI(AIName, enable);
            }

            // The instance is deactivated before registration so EnableAI decides its final state,
            // and its name is reset to drop the "(Clone)" suffix Unity appends, keeping the key
            // equal to the prefab name.
            var go = GameObject.Instantiate(prefab, transform);
            go.SetActive(false);
            go.name = AIName;

            return RegisterAI(go, enable);
        }

        public bool IsAIRegistered(string AIname)
        {
            return _dict.ContainsKey(AIname);
        }

        public GameObject RegisterAIPrefab(string AIName, bool enable)
        {
            if (IsAIRegistered(AIName))
            {
                return EnableAI(AIName, enable);
            }

            var prefab = Resources.Load<GameObject>("AI/" + AIName);
            return RegisterAIPrefab(prefab, enable);
        }

        public void UnRegisterAIPrefab(string AIName)
        {
            if (IsAIRegistered(AIName))
            {
                var go = DisableAI(AIName);
                _dict.Remove(AIName);
                Destroy(go);
            }
        }

        public void UnRegisterAll()
        {
            var ret = new List<string>();
            // Keys are copied first because UnRegisterAIPrefab removes entries from _dict, and
            // changing a dictionary while enumerating its live key collection throws.
            ret.AddRange(_dict.Keys);
            foreach(var name in ret)
            {
                UnRegisterAIPrefab(name);
            }            
        }

        protected void Awake()
        {
            Init();
        }

        protected void Init()
        {
            if (_init)
            {
                return;
            }

            // Children already present are adopted under their object names; a later child with a
            // duplicate name overwrites the earlier entry, and CurAI ends up as the last child.
            foreach (Transform t in transform)
            {
                _dict[t.gameObject.name] = t.gameObject;
                CurAI = t.gameObject;
            }

            transform.localPosition = Vector3.zero;
            _init = true;
        }

        protected GameObject RegisterAI(GameObject AIGo, bool enable)
        {
            // Makes sure children placed in the scene are recorded before the new object, even if
            // Awake has not run yet.
            Init();
            if (null == AIGo)
            {
                return null;
            }

            var AIName = AIGo.name;
            if (_dict.ContainsKey(AIName))
            {
                // An existing entry wins: the passed object is neither parented nor enabled, and
                // the stored one is returned.
                return _dict[AIName];
            }

            AIGo.transform.SetParent(transform);

            _dict[AIName] = AIGo;
            return EnableAI(AIName, enable);
        }

        public GameObject EnableAI(string aiName, bool enable)
        {
            GameObject go = null;

            if (string.IsNullOrEmpty(aiName))
            {
                return null;
            }

            foreach (var pair in _dict)
            {
                // Exclusive switch: every other registered object is deactivated and the named one
                // gets the enable value. For example, with entries A and B, EnableAI("B", false)
                // leaves both inactive but still makes B the CurAI.
                pair.Value.SetActive(pair.Key == aiName ? enable : false);
                if (pair.Key == aiName)
                {
                    CurAI = pair.Value;
                    go = CurAI;
                }
            }

            return go;
        }

        /// <summary>
        /// Unlike EnableAI, only the named object changes state and the others keep theirs; returns
        /// null when the name is not registered.
        /// </summary>
        public GameObject ToggleSingleAI(string aiName, bool enable)
        {
            GameObject go = null;
            if (string.IsNullOrEmpty(aiName))
            {
                return null;
            }

            foreach(var pair in _dict)
            {
                if (pair.Key == aiName)
                {
                    pair.Value.SetActive(enable);
                    CurAI = pair.Value;
                    go = CurAI;
                }
            }
            return go;
        }

        /// <summary>
        /// Returns the deactivated object so UnRegisterAIPrefab can destroy it; null for empty or
        /// unknown names.
        /// </summary>
        protected GameObject DisableAI(string aiName)
        {
            GameObject go = null;

            if (string.IsNullOrEmpty(aiName))
            {
                return null;
            }

            foreach (var pair in _dict)
            {
                if (pair.Key == aiName)
                {
                    pair.Value.SetActive(false);
                    go = pair.Value;
                    break;
                }
            }

            return go;
        }
    }
}
