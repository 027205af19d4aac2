/*
 * Shows the editable extra properties of the tile chosen in the map editor. On the info-panel
 * update message it asks the map editor for the tile's addition info, and hides itself if there is
 * none. Otherwise it grows a pool of property rows to match the number of properties. Each row
 * then gets its property, or null if it is surplus.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Mivador.UI
{
    public class UI_MapEditAdditionConfigController : MonoBehaviour
    {
        public TestTiledMapEdit MapEditor;
        public GameObject GOPrefabAdditionProperty;
        public GameObject GOAdditionRoot;
        public List<UI_MapEditAddtitionConfigItem> ListAdditionProperties;

        private void Awake()
        {
            Share<MessageCenter>.shared.Register(this);
            if (GOAdditionRoot==null)
            {
                GOAdditionRoot = gameObject;
            }
        }

        private void OnDestroy()
        {
            Share<MessageCenter>.shared.UnRegister(this);
        }

        [OnMessage("WM_MAP_EDITOR_UPDATE_INFO_PANEL")]
        public void OnPanelUpdate(object w,object l)
        {
            // Falls back to TestTiledMapEdit.current on every message until an editor is found.
            if(MapEditor == null)
            {
                MapEditor = TestTiledMapEdit.current;
            }
            if(MapEditor == null)
            {
                return;
            }
            // The as cast turns any payload that is not a TileSaveData into null, and
            // GetAdditionByTile receives that null.
            TileSaveData t = l as TileSaveData;
            var ai = MapEditor.GetAdditionByTile(t);
            if (ai == null)
            {
                this.gameObject.SetActive(false);
                return;
            }
            this.gameObject.SetActive(true);
            
            var prop = ai.ListAdditionPeoperties;
            // Rows are never destroyed. Assigning null to a surplus row makes its Item setter hide
            // it.
            while (ListAdditionProperties.Count < prop.Count)
            {
                var go = GameObject.Instantiate(GOPrefabAdditionProperty,GOAdditionRoot.transform);
                go.SetActive(true);
                var aprop = go.GetComponent<UI_MapEditAddtitionConfigItem>();
                ListAdditionProperties.Add(aprop);
            }
            for (int i = 0; i < ListAdditionProperties.Count; i++)
            {
                var propItem = ListAdditionProperties[i];
                if (i < prop.Count)
                {
                    propItem.Item = prop[i];
                }
                else
                {
                    propItem.Item = null;
                }
            }
        }
    }
}
