/*
 * Shows one part row of the portrait editor: previous and next buttons cycle through the part's
 * option names, and the label shows the localized name. The selected index is not stored on the
 * row but in TargetEdit.DictIndex, through currentIdx. Each change is sent to
 * TargetEdit.SetPortraitPart, which regenerates the portrait. Init must have set ListSelection
 * before any selection call.
 */
using LORVIRA.UI;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
namespace Mivador.UI
{
    public class UI_PortraitEditPartItem : MonoBehaviour
    {

        public Button BtnPrevious;
        public Button BtnNext;
        public Text TxtPartName;

        public string TargetPart;
        public List<string> ListSelection;
        public UI_PortraitEdit TargetEdit;
        public UI_Settings_Selection Selection;
        /// <summary>
        /// Reading a part with no entry adds it with value 0, so a read also registers the part.
        /// Without TargetEdit the getter returns 0 and the setter does nothing.
        /// </summary>
        public int currentIdx
        {
            get
            {
                if (TargetEdit != null)
                {
                    if (TargetEdit.DictIndex == null)
                    {
                        TargetEdit.DictIndex = new Dictionary<string, int>();
                    }
                    if (TargetEdit.DictIndex.TryGetValue(TargetPart, out int val))
                    {
                        return val;
                    }
                    else
                    {
                        TargetEdit.DictIndex.Add(TargetPart, 0);
                    }
                }
                return 0;
            }
            set
            {
                if (TargetEdit != null)
                {
                    if (TargetEdit.DictIndex == null)
                    {
                        TargetEdit.DictIndex = new Dictionary<string, int>();
                    }

                    TargetEdit.DictIndex[TargetPart] = value;
                }
            }
        }

        public void Awake()
        {
            if (BtnPrevious != null)
            {
                BtnPrevious.onClick.AddListener(SetPrevious);
            }
            if (BtnNext != null)
            {
                BtnNext.onClick.AddListener(SetNext);
            }
        }

        public void Init(UI_PortraitEdit target, string part, List<string> listItems)
        {
            TargetEdit = target;
            TargetPart = part;
            ListSelection = listItems;
        }

        public void SetCurrentItem(string key)
        {
            // IndexOf returns -1 for an unknown key, and SetIndx wraps that to the last option:
            // with 5 options, (-1 + 5) % 5 is 4.
            SetIndx(ListSelection.IndexOf(key));
        }
        public void SetCurrentItem(PortraitData data)
        {
            if (data == null)
            {
                return;
            }
            var id = data.ListParts.Find(i => i.Key == TargetPart);
            string key = "";
            if (id != null)
            {
                key = id.Value;
            }

            
            if (!string.IsNullOrEmpty(key))
            {
                SetCurrentItem(key);
            }
            else
            {
                // A missing or empty value selects the option named "Blank"; if there is no such
                // option, the wrap in SetIndx picks the last one.
                SetCurrentItem("Blank");
            }
        }

        public void SetPrevious()
        {
            // Stepping back from index 0 wraps to the last option, and the new name is sent to the
            // editor, which regenerates.
            SetIndx(currentIdx - 1);
            TargetEdit.SetPortraitPart(TargetPart, ListSelection[currentIdx]);
        }

        public void SetNext()
        {
            SetIndx(currentIdx + 1);
            TargetEdit.SetPortraitPart(TargetPart, ListSelection[currentIdx]);

        }

        public void SetIndx(int i)
        {
            // Adding Count before the modulo keeps -1 in range. With 4 options, i = 4 gives 0 and
            // i = -1 gives 3.
            currentIdx = ((i + ListSelection.Count) % ListSelection.Count);
            TxtPartName.text = GetLocalizedPartName(ListSelection[currentIdx]);
        }


        /// <summary>
        /// Called after each regeneration. An invalid part disables both buttons and shows "---" in
        /// place of the option name.
        /// </summary>
        public void SetValiable(bool valid)
        {
            if (BtnPrevious != null)
            {
                BtnPrevious.interactable = valid;
            }
            if (BtnNext != null)
            {
                BtnNext.interactable = valid;
            }

            if (valid)
            {
                TxtPartName.text = GetLocalizedPartName(ListSelection[currentIdx]);
            }
            else
            {
                TxtPartName.text = "---";
            }
        }


        public string GetLocalizedPartName(string val)
        {
            // The localization key is "Portrait_Part_" followed by the raw option name.
            return LocalizeUtil.GetLocalized("Data_Portrait", LocalizeUtil.Suffix, "KeyText", "Portrait_Part_" + val);
        }
    }
}
