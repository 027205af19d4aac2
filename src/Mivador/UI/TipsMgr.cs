/*
 * Builds one hidden instance per tip prefab at startup and hands the instances out by key. Awake
 * instantiates PrefabDefaultTip under the "Default" key, then each ListTips entry that has both a
 * key and a prefab under its own key. A later entry with the same key, "Default" included,
 * replaces the earlier one in the cache. Tip returns the cached instance for a key and activates
 * it, so all callers of one key share a single object.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Mivador.UI
{
    public class TipsMgr : CurrentBaseT<TipsMgr>
    {
        [System.Serializable]
        public class TipConfigureItem
        {
            public string Key;
            public GameObject PrefabTip;
        }

        public GameObject PrefabDefaultTip;

        public List<TipConfigureItem> ListTips = new List<TipConfigureItem>();

        private Dictionary<string, GameObject> _dictCache = new Dictionary<string, GameObject>();

        protected void Awake()
        {
            base.Awake();

            var item = Instantiate(PrefabDefaultTip);
            item.SetActive(false);
            item.transform.SetParent(transform);
            item.transform.localScale = Vector3.one;
            _dictCache["Default"] = item;
            
            
            foreach (var item1 in ListTips) {
                if (item1 == null) {
                    continue;
                }
                if(string.IsNullOrEmpty(item1.Key)){
                    continue;
                }
                if(item1.PrefabTip == null){
                    continue;
                }
                
                var ins = Instantiate(item1.PrefabTip);
                ins.transform.SetParent(transform);
                ins.transform.localScale = Vector3.one;
                ins.SetActive(false);
                _dictCache[item1.Key] = ins;
            }
        }

        /// <summary>
        /// A null or empty key falls back to "Default"; an unknown key returns null without an
        /// error.
        /// </summary>
        public GameObject Tip(string key)
        {
            if (string.IsNullOrEmpty(key))
            {
                key = "Default";
            }

            GameObject ret = null;

            _dictCache.TryGetValue(key, out ret);

            if (ret != null)
            {
                ret.SetActive(true);
            }
            return ret;
        }
    }
}
