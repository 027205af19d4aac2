/*
 * Opens and closes named panels listed in the inspector, and closes every listed panel whenever
 * this object is enabled. Lookup takes the first entry whose panelName matches and does nothing if
 * none matches.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace Mivador.UI
{
    public class UI_CampaignMapPanelMgr : MonoBehaviour
    {
        [System.Serializable]
        public class ListPanelItem
        {
            public PanelBaseView toggle;
            // 父面板的名字
            public string panelName;
        }
        public Button bg;

        public List<ListPanelItem> ListPanels;


        public void TogglePanel(string panelName)
        {
            // A one-argument call binds to this overload, not to the one with optional parameters.
            // It passes toggle as true, so the panel's OpenPanel runs, and that closes the panel
            // if it is already open.
            TogglePanel(panelName, false, true);
        }
        public void TogglePanel(string panelName, bool on = false, bool toggle = false)
        {
            var panelItem = ListPanels.Find(t => t.panelName == panelName);
            if (panelItem != null)
            {

                if (toggle)
                {
                    panelItem.toggle.OpenPanel();
                }
                else
                {
                    panelItem.toggle.ClosePanel();

                }

            }


        }

        void OnEnable()
        {
            foreach (var item in ListPanels)
            {
                TogglePanel(item.panelName, false, false);
            }

        }


        // Update is called once per frame
        void Update()
        {

        }

    }

}
