/*
 * Steps through the variants of one portrait part, named by configName, and writes the chosen
 * index into the manager's shared index table before asking it to regenerate the portrait. The
 * variant list is either the manager's body list or the game objects of the generate-order entry
 * whose name matches configName. A label shows the current variant's name. A marker object is
 * shown while the manager's cached list for this part is empty, and a portrait update message
 * pulls the index back from the shared table.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Mivador.UI
{
    public class PortraitTester : MonoBehaviour
    {
        public PortraitRandomMgr Mgr;
        public string configName;
        public Toggle Randomrized;
        public Text txt;

        public GameObject Invalid;

        /// <summary>
        /// _Index stays within 0.._Count-1; with _Count of 0, previous/next leave it as it is.
        /// </summary>
        protected int _Index, _Count;
        List<GameObject> _list = new List<GameObject>();

        private void Update()
        {
            if (null == Invalid || null == Mgr)
                return;
            if (string.IsNullOrEmpty(configName)) return;
            if (!Mgr._CacheDictGenerateOrder.ContainsKey(configName)) return;

            Invalid.SetActive(Mgr._CacheDictGenerateOrder[configName].Count == 0);
        }
        private void OnDestroy()
        {
            Share<MessageCenter>.shared.UnRegister(this, false);
        }

        void Awake()
        {
            Share<MessageCenter>.shared.Register(this, true);
            try
            {
                if (!string.IsNullOrEmpty(configName))
                {
                    if (configName == "Body")
                    {
                        _Count = Mgr.ListBody.Count;
                        _list = Mgr.ListBody;
                    }
                    else
                    {
                        // Find returns null when no entry matches; the exception that follows is
                        // caught below, and _Count stays at 0.
                        Mgr.ListGenerateOrder.Find(e => e.ConfigName == configName).ListItems.ForEach(e =>
                        {
                            _list.Add(e.gameObject);
                        });
                        _Count = _list.Count;
                    }
                    Mgr.DictIndexGenerated[configName] = _Index;
                }
            }
            catch { }
            // UpdateText leaves the label as it is while the list is empty.
            UpdateText();

            OnToggleValueChanged();
        }

        public void OnToggleValueChanged()
        {
            if (null != Randomrized)
            {
                Mgr.Randomized = Randomrized.isOn;
            }

        }

        public void OnRandomizedPre()
        {
            if (_Count == 0) return;
            // Adding _Count keeps the left side non-negative, since C# % keeps the sign of the
            // dividend; with _Count 5, index 0 goes to (0+5-1)%5 = 4.
            _Index = (_Index + _Count - 1) % (_Count);
            Generate();
            UpdateText();
        }
        public void OnRandomizedNext()
        {
            if (_Count == 0) return;
            // With _Count 5, index 4 wraps to (4+5+1)%5 = 0.
            _Index = (_Index + _Count + 1) % (_Count);
            Generate();
            UpdateText();
        }

        public void OnSpecifyIndex(int index)
        {
            try
            {
                if (!string.IsNullOrEmpty(configName))
                {
                    if (configName == "Body")
                    {
                        _Count = Mgr.ListBody.Count;
                        _list = Mgr.ListBody;
                    }
                    else
                    {
                        // A new list is built so a repeated call doesn't append to earlier items,
                        // and so nothing is added to Mgr.ListBody while _list still refers to it
                        // from the Body case.
                        _list = new List<GameObject>();
                        Mgr.ListGenerateOrder.Find(e => e.ConfigName == configName).ListItems.ForEach(e =>
                        {
                            _list.Add(e.gameObject);
                        });
                        _Count = _list.Count;
                    }

                    // With _Count 5, an index of 9 becomes 4 and -2 becomes 0; with _Count 0 the
                    // upper bound is Max(0,-1) = 0.
                    _Index = Mathf.Clamp(index, 0, Mathf.Max(0, _Count - 1));
                    Mgr.DictIndexGenerated[configName] = _Index;
                }
            }
            catch
            { }
            Generate();
            UpdateText();
        }
        public void Randomize()
        {
            // The int form of Random.Range excludes the upper bound, giving 0.._Count-1; this only
            // moves the label and skips Generate, so the shared table and the portrait keep the
            // old index.
            _Index = Random.Range(0, _Count);
            UpdateText();

        }

        private void UpdateText()
        {
            if (null == txt || _list.Count == 0) return;
            txt.text = _list[_Index].name;
        }

        public void Generate()
        {
            Mgr.DictIndexGenerated[configName] = _Index;
            // The whole table is passed, so the indices set for the other parts also go into the
            // regenerated portrait.
            Mgr.GeneratePortrait(Mgr.DictIndexGenerated);

        }

        [OnMessage("WM.PORTRAIT.UPDATE")]
        void OnMsg(object w, object l)
        {
            if (string.IsNullOrEmpty(configName))
                return;
            try
            {
                _Index = Mgr.DictIndexGenerated[configName];
                UpdateText();
            }
            catch
            { }
        }

        public void HeroTypeChanged()
        {
            Share<MessageCenter>.shared.SendMessage("WM_DEBUG_HERO_TYPE_CHANGE", null, null);

        }
    }
}
