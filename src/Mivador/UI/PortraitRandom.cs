/*
 * Places one part category on a portrait body. GenerateItem picks a prefab from a candidate list,
 * either at random or by index or name. It instantiates the prefab under the body's
 * "Slot-<ConfigName>" node, records the index in the manager's DictIndexGenerated and the prefab
 * name in LastPartName. It then returns the prefab's PortraitRandomItemConfiguration, so the
 * manager can adjust the categories that come later.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Mivador.UI
{
    public class PortraitRandom : MonoBehaviour
    {
        public string ConfigName;

        [Range(0, 1f)]
        public float GeneratePercent = 1f;
        public List<RectTransform> ListItems = new List<RectTransform>();
        [NonSerialized]
        public string LastPartName = "";

        void Awake()
        {
        }

        /// <summary>
        /// Depth-first search: checks direct children by name, then each child's subtree in order;
        /// returns null if nothing matches.
        /// </summary>
        Transform RecursiveFind(Transform t, string n)
        {
            var r = t.Find(n);
            if(r == null){
                foreach(Transform tNext in t){
                    r = RecursiveFind(tNext, n);
                    if(r != null) break;
                }
            }

            return r;
        }

        public PortraitRandomItemConfiguration GenerateItem(RectTransform body, List<RectTransform> listItems, PortraitRandomMgr mgr, string name){
            // FindIndex yields -1 for an unknown name, which the overload below treats as a random
            // pick.
            return GenerateItem(body, listItems, mgr, listItems.FindIndex(e=>e.name == name));
        }

        //index = -1 表示随机生成
        public PortraitRandomItemConfiguration GenerateItem(RectTransform body, List<RectTransform> listItems, PortraitRandomMgr mgr, int index = -1)
        {
            LastPartName = "";
            if(index == -1){
                // Only random picks roll: with GeneratePercent 0.3 and a roll of 0.8, the category
                // is skipped, recorded as index 0, and null is returned.
                if (GeneratePercent < UnityEngine.Random.Range(0f, 1f))
                {
                    mgr.DictIndexGenerated[ConfigName] = 0;
                    return null;
                }
            }

            if (listItems.Count == 0)
            {
                return null;
            }

            //定位skin父节点
            var slot = RecursiveFind(body, "Slot-" + ConfigName);
            if (slot == null)
            {
                return null;
            }

            // Out-of-range indices return before anything is instantiated, leaving LastPartName
            // empty so the caller records no part.
            if(index < -1 || index >= listItems.Count){
                return null;
            }

            var ipart = UnityEngine.Random.Range(0, listItems.Count);
            index = index == -1 ? ipart : index;

            var prefab = listItems[index].gameObject;
            mgr.DictIndexGenerated[ConfigName] = index;
            var go = UnityEngine.Object.Instantiate(prefab);
            LastPartName = prefab.name;

            UnityEngine.RectTransform rt = go.GetComponent<UnityEngine.RectTransform>();
            Transform _t = rt;
            _t.SetParent(slot);
            _t.localScale = UnityEngine.Vector3.one;
            _t.localPosition = UnityEngine.Vector3.zero;
            // Read from the prefab, not the instance; null when the prefab has no configuration
            // component.
            return prefab.GetComponent<PortraitRandomItemConfiguration>();
        }
    }
}
