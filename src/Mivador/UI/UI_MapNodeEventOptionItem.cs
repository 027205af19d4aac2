/*
 * One button in the event option list. Init stores the owner and index; a click calls the owner's
 * OnSelectOption with that index. Init also shows each special marker whose bit is set in the
 * mark.
 */
using Mivador.Campaign;
using Mivador.Unit;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Mivador.UI
{
    public class UI_MapNodeEventOptionItem : MonoBehaviour
    {
        /// <summary>
        /// Bits of the special mark passed to Init: bit i shows ListSpecialMarker[i].
        /// </summary>
        [System.Flags]
        public enum OptionType
        {
            BATTLE = 1,
            LOOT = 2,
            CLOSE = 4,
        }

        public INodeEventOption Option;
        public Button BtnAction;
        public Text TxtButtonTitle;
        public List<GameObject> ListSpecialMarker;

        int OptionIdx;

        /// <summary>
        /// The click listener is replaced rather than added, so the button fires OnItemSelected
        /// once. The button and title fall back to the first ones found among the children.
        /// </summary>
        private void Awake()
        {
            if (BtnAction == null)
            {
                BtnAction = GetComponentInChildren<Button>();
            }
            if (BtnAction != null)
            {
                BtnAction.onClick.RemoveAllListeners();
                BtnAction.onClick.AddListener(OnItemSelected);
            }
            if (TxtButtonTitle == null)
            {
                TxtButtonTitle = GetComponentInChildren<Text>();
            }
        }

        /// <summary>
        /// Without a button the item cannot report a choice, so Init does nothing and the previous
        /// title and option stay in place.
        /// </summary>
        public void Init(INodeEventOption option, int idx, string val, int specMark = 0)
        {
            if (BtnAction == null)
            {
                return;
            }

            Option = option;
            OptionIdx = idx;
            if (TxtButtonTitle != null)
            {
                TxtButtonTitle.text = val;
            }

            if (ListSpecialMarker != null)
            {
                for (int i = 0; i < ListSpecialMarker.Count; i++)
                {
                    // Example: specMark 5 (BATTLE | CLOSE) activates markers 0 and 2 and hides
                    // marker 1; the default 0 hides every marker.
                    ListSpecialMarker[i].SetActive(((1 << i) & specMark) > 0);
                }
            }
        }

        public void OnItemSelected()
        {
            if(Option != null)
            {
                Option.OnSelectOption(OptionIdx);
            }
        }
    }
}
