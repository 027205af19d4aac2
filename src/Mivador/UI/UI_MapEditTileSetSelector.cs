/*
 * Builds the tile set list from matching lists of titles and thumbnails and passes the chosen
 * index to whoever subscribes to OnValueChanged. Init destroys the previous items and creates one
 * prefab clone per title under the container. Each clone is linked back to this selector, and the
 * first tracked item is then turned on. Items call OnSelectTileSet when their toggle turns on, and
 * this forwards the index.
 */
using System.Collections.Generic;
using UnityEngine;
using Mivador;
using Mivador.Unit;
using UnityEngine.Events;
using UnityEngine.UI;

namespace Mivador.UI
{
    public class UI_MapEditTileSetSelector : MonoBehaviour {

        public GameObject GOItemContainer;

        public GameObject PrefabItem;

        public List<UI_MapEditTileSetItem> ListItems;

        public System.Action<int> OnValueChanged;

        private void Awake()
        {
            if (GOItemContainer== null)
            {
                // Without an assigned container, clones are parented to this object.
                GOItemContainer = this.gameObject;
            }
        }

        #region Interface

        public void Init(List<string> listTitle, List<Sprite> listThumbnail)
        {
            // clear list
            foreach(UI_MapEditTileSetItem itemCleared in ListItems)
            {
                if (itemCleared != null)
                {
                    GameObject.Destroy(itemCleared.gameObject);
                }
            }
            ListItems.Clear();
            
            // Titles and thumbnails are paired by index, so listThumbnail needs at least
            // listTitle.Count entries or indexing throws.
            for (int i = 0; i < listTitle.Count; i ++)
            {
                GameObject itemClone = Instantiate(PrefabItem, GOItemContainer.transform);
                UI_MapEditTileSetItem itemController = itemClone.GetComponent<UI_MapEditTileSetItem>();
                // A clone without the item component is still activated but not added to
                // ListItems, so the next Init will not destroy it, and later entries' list
                // positions no longer equal their index i.
                if (itemController != null)
                {
                    itemController.Init(listTitle[i], listThumbnail[i], i);
                    itemController.Selector = this;
                    ListItems.Add(itemController);
                }
                itemClone.SetActive(true);
            }
            // With no titles nothing is preselected and no index is reported.
            if(ListItems.Count > 0) {
                ListItems[0].SetTarget();
            }
        }

        #endregion

        #region EDITORMSG

        public void OnSelectTileSet(int idx)
        {
            // Without subscribers the selection is dropped.
            OnValueChanged?.Invoke(idx);
        }

        #endregion
    }
}
