/*
 * Save and load slot picker built on PanelBaseView. Awake gathers the child slot rows, numbers
 * them in hierarchy order, and wires the name dialog. A confirmed name is written into the scene's
 * slot information, then OnSaveAs fires. Show sets save or load mode, opens the panel and
 * refreshes the rows. In save mode a click opens the name dialog; in load mode it fires OnLoad and
 * closes the panel.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Mivador.UI
{
    public class UI_Panel_SaveLoad : PanelBaseView
    {
        public Text Title;
        [HideInInspector]
        public List<UI_Item_SaveLoad> ListItems = new List<UI_Item_SaveLoad>();
        public UI_Panel_InputName PanelInputName;
        public Action<int> OnLoad;
        public Action<int> OnSaveAs;
        private UI_Scene_HeroConfigure _scene;
        private bool _SaveMode;
        private void Awake()
        {
            _scene = GetComponentInParent<UI_Scene_HeroConfigure>();
            var items = GetComponentsInChildren<UI_Item_SaveLoad>();
            if (null != items)
            {
                ListItems.AddRange(items);
                var index = 0;
                // The lambda captures index and increments it, numbering the rows 0, 1, 2 and so
                // on.
                ListItems.ForEach(e => { e.SlotIndex = index++; });
            }
            PanelInputName.OnInputName += delegate (int slotIndex, string newname)
            {
                // An out-of-range slot index throws before OnSaveAs. The panel still closes
                // afterwards.
                try
                {
                    _scene.ListAllSlotInformation[slotIndex].Name = newname;
                    OnSaveAs?.Invoke(slotIndex);
                }
                catch { }
                this.ClosePanel();
            };
        }
        private void OnEnable()
        {
        }

        private void UpdateUI()
        {
            var listInfos = _scene.ListAllSlotInformation;
            // For example, 5 infos and 3 rows fill 3 rows, while 2 infos and 3 rows fill 2 and
            // hide the third.
            var ImpInfosCount = Mathf.Min(listInfos.Count, ListItems.Count);
            for (int i = 0; i < ImpInfosCount; i++)
            {
                ListItems[i].UpdateUI(listInfos[i]);
                ListItems[i].gameObject.SetActive(true);
                if (_SaveMode)
                {
                    ListItems[i].GetComponentInChildren<Button>().interactable = true;//存档模式
                }
                else
                {
                    // In load mode, empty slots cannot be clicked.
                    ListItems[i].GetComponentInChildren<Button>().interactable = false == listInfos[i].IsEmpty();
                }
            }
            for (int i = ImpInfosCount; i < ListItems.Count; i++)
            {
                ListItems[i].gameObject.SetActive(false);
            }
        }

        private void Update()
        {
            if (Input.GetKeyDown(KeyCode.Escape))//Esc
            {
                this.ClosePanel();
                return;
            }
        }
        public void Show(bool saveMode)
        {
            _SaveMode = saveMode;
            Title.text = _SaveMode ? "保存游戏存档" : "读取游戏存档";
            // The panel opens before UpdateUI runs, so the rows are filled after opening.
            this.OpenPanel();
            UpdateUI();
        }
        public void OnClickSlot(int slotIndex)
        {
            if (_SaveMode)
            {
                // Fills in the dialog from the scene's current slot info, not from the clicked
                // slot's info.
                PanelInputName.Show(slotIndex, _scene.CurSlotInfo);
            }
            else
            {
                OnLoad?.Invoke(slotIndex);
                this.ClosePanel();
            }
        }
    }
}
