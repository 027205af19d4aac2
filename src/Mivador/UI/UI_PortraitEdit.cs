/*
 * Runs a portrait editor with one part row per name in ListParts. Each row's options are the child
 * names of the PortraitRandomMgr generate-order entry whose ConfigName matches that part. The
 * chosen index for each part lives in DictIndex, which the rows read and write and which is passed
 * to the manager's generate call. Awake creates a manager from a Resources prefab when none is
 * assigned and then runs Init. LoadPortrait sets the target data and indices, and
 * UpdatePortraitData regenerates the parts and textures, refreshes the image and enables or
 * disables each row.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

namespace Mivador.UI
{
    public class UI_PortraitEdit : MonoBehaviour
    {
        public PortraitRandomMgr Mgr;
        public PortraitData TargetData;
        public Image ImgPortraitContainer;
        public List<string> ListParts;
        public GameObject PrefabPartItem;
        public GameObject GOPartItemContainer;
        public List<UI_PortraitEditPartItem> ListPartItem;

        List<string> ListBodyIdx;
        void Awake()
        {
            if (Mgr == null)
            {
                // Init is called from Awake only on this path. With Mgr already assigned, nothing
                // here runs and Init must be called from elsewhere.
                GameObject Prefab_Generate_Portrait = Resources.Load("UI/Portrait/Prefab_Canvas_GenerateTexture") as GameObject;
                if (Prefab_Generate_Portrait == null)
                {
                    return;
                }
                GameObject go = Instantiate(Prefab_Generate_Portrait);
                Mgr = go.GetComponentInChildren<PortraitRandomMgr>();

                if (GOPartItemContainer == null)
                {
                    GOPartItemContainer = this.gameObject;
                }

                Init();
            }
        }
        public void Init()
        {
            if (Mgr == null)
            {
                return;
            }
    
            foreach (var part in ListParts)
            {
                GameObject _itemGO = GameObject.Instantiate(PrefabPartItem, GOPartItemContainer.transform);
                UI_PortraitEditPartItem item = _itemGO.GetComponent<UI_PortraitEditPartItem>();
                List<string> idxItems = new List<string>();

                // Option order follows the entry's ListItems, so a part's index in DictIndex is a
                // position in this list.
                List<RectTransform> listChild = Mgr.ListGenerateOrder.Find(e => e.ConfigName == part).ListItems;

                foreach (var child in listChild)
                {
                    idxItems.Add(child.name);
                }
                _itemGO.SetActive(true);
                item.Init(this, part, idxItems);
                ListPartItem.Add(item);
            }

            // Body names come from a separate manager list and are indexed under the key "Body" in
            // LoadPortrait.
            ListBodyIdx = new List<string>();
            foreach (var item in Mgr.ListBody)
            {
                ListBodyIdx.Add(item.name);
            }

           
            // Init finishes by loading the current TargetData into the rows and the preview.
            LoadPortrait(TargetData);
        }

        public void UpdatePortraitData()
        {
            if (Mgr == null)
            {
                return;
            }
            if (TargetData == null)
            {
                return;
            }

            // The manager object is active only for the time of generation and is turned off again
            // at the end of this method.
            Mgr.gameObject.SetActive(true);
            // Generation has two passes: the first turns DictIndex into part data, which is copied
            // into TargetData.ListParts; the second builds the portrait and four avatar textures
            // from that data.
            Mgr.GeneratePortrait(DictIndex);
            TargetData.ListParts.Clear();
            TargetData.ListParts.AddRange(Mgr.LastGeneratedData);

            Mgr.GeneratePortrait(TargetData, true, out TargetData.TPortrait, out TargetData.TAvatar, out TargetData.TAvatar_Clear, out TargetData.TAvatarHover, out TargetData.TAvatarHighlight);
            if (ImgPortraitContainer != null)
            {
                MivadorTextureUtility.UpdateImage(ImgPortraitContainer, TargetData.TPortrait, false);
            }

            foreach (var item in ListPartItem)
            {
              

                //check Valiable
                bool valid = false;
                // A row is enabled only when the manager's cached generate order for its part has
                // at least one entry. Otherwise its buttons are disabled and its label shows
                // "---".
                if (Mgr._CacheDictGenerateOrder.TryGetValue(item.TargetPart, out List<RectTransform> val))
                {
                    valid = val.Count > 0;
                }

                item.SetValiable(valid);
            }
            Mgr.gameObject.SetActive(false);
        }


        public void SetPortraitPart(string key, string val, bool update = true)
        {
            if (TargetData == null)
            {
                return;
            }

            // If the part key already exists its value is replaced; otherwise a new entry is
            // appended.
            var id = TargetData.ListParts.Find(i => i.Key == key);
            if (id != null)
            {
                id.Value = val;
            }
            else
            {
                TargetData.ListParts.Add(new PortraitData.PortraitDataPartItem(key, val));
            }

            if (update)
            {
                UpdatePortraitData();
            }
        }

        public void SetRandomPortrait()
        {
            foreach (var item in ListPartItem)
            {
                // Random.Range with ints excludes the upper bound, so any option can be picked.
                // Parts are set with update false so the portrait is regenerated just once, after
                // the loop.
                item.SetIndx(Random.Range(0, item.ListSelection.Count));
                SetPortraitPart(item.TargetPart, item.ListSelection[item.currentIdx], update: false);
            }
            UpdatePortraitData();
            
            
            
        }

        public void LoadPortrait(PortraitData data)
        {
            TargetData = data;
            // A new dictionary is created, and each row's SetCurrentItem writes its part's index
            // into it through currentIdx.
            DictIndex = new Dictionary<string, int>();
            foreach (var item in ListPartItem)
            {
                item.SetCurrentItem(data);
                               
            }
            // IndexOf gives -1 when the body name is not in ListBody.
            string bodyKey = data.ListParts.Find(i => i.Key == "Body").Value;
            DictIndex.Add("Body", ListBodyIdx.IndexOf(bodyKey));
            UpdatePortraitData();
        }

        /// <summary>
        /// Shared with every part row: keys are part names plus "Body", and values are option
        /// positions.
        /// </summary>
        public Dictionary<string, int> DictIndex;
    }
}
