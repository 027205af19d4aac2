// Save slots: the save/load panel that the camp (UI_Scene_HeroConfigure) opens, with its ten slot rows and
// the name prompt, and the camp's notice dialog; the camp's root in mercenary mode.
using System.Collections.Generic;
using Mivador;
using Mivador.UI;
using UnityEngine;
using UnityEngine.UI;

namespace Host
{
    public static partial class Scenes
    {
        // The camp's root in mercenary mode: the slot's coins and days, recruiting and supply, the battle list.
        static UI_Scene_HeroConfigure MercenaryCamp(Transform canvas)
        {
            var camp = Build.UI<UI_Scene_HeroConfigure>("Camp", canvas);
            camp.GameMode = GameSaveMgr.GameMode.Mercenary;
            camp.TxtSceneTitle = Build.Text("Title", camp.transform);
            camp.TxtDays = Build.Text("Days", camp.transform);
            camp.TxtCoins = Build.Text("Coins", camp.transform);
            camp.TxtUnitCount = Build.Text("UnitCount", camp.transform);
            camp.TxtSupply = Build.Text("Supply", camp.transform);
            camp.TransClockFace = Build.UI("ClockFace", camp.transform).GetComponent<RectTransform>();
            camp.BtnUnitRecruit = Build.Button("Recruit", camp.transform);
            camp.BtnSupply = Build.Button("BuySupply", camp.transform);
            camp.TxtBattle = Build.Text("BattleLabel", camp.transform);
            camp.Scenes = Build.Dropdown<Dropdown>("BattleScenes", camp.transform);
            camp.Scenes.AddOptions(new List<string> { Battle });
            return camp;
        }

        static Transform Tip(string name, Transform parent)
        {
            var tip = Build.UI(name, parent).transform;
            foreach (var text in new[] { "Text_Title", "Text_Cost", "Text_UnitCount" }) Build.Text(text, tip);
            return tip;
        }

        // The save/load panel, closed, under the camp (it finds UI_Scene_HeroConfigure above it): one row a slot,
        // and the prompt for a slot's name when saving.
        public static UI_Panel_SaveLoad SaveLoadPanel(Transform camp)
        {
            var panel = Build.UI<UI_Panel_SaveLoad>("PanelSaveLoad", camp);
            panel.Title = Build.Text("Title", panel.transform);
            var slots = Build.UI("Slots", panel.transform).transform;
            for (int i = 1; i <= 10; i++)
            {
                var item = Build.UI<UI_Item_SaveLoad>("Slot (" + i + ")", slots);
                Build.Button("Button", item.transform, item.OnButtonClick);
                item.TxtSlotIndex = Build.Text("Index", item.transform);
                item.TxtEmpty = Build.Text("Empty", item.transform, "Empty");
                item.TxtName = Build.Text("Name", item.transform);
                item.TxtDateTime = Build.Text("DateTime", item.transform);
            }
            var input = Build.UI<UI_Panel_InputName>("PanelInputName", panel.transform);
            input.TxtName = Build.UI<InputField>("Name", input.transform);
            Build.Button("OK", input.transform, input.OnClickOK);
            input.gameObject.SetActive(false);
            panel.PanelInputName = input;
            panel.gameObject.SetActive(false);
            return panel;
        }

        // The camp's dialog: a title and a text, and one button an answer. The buttons are made while the
        // dialog is still hidden and found with GetComponentInChildren, so their row is not under it.
        public static SimpleDialog Dialog(Transform canvas)
        {
            var dialog = Build.UI<SimpleDialog>("SimpleDialog", canvas);
            dialog.Dialog = Build.UI("Dialog", dialog.transform);
            dialog.Title = Build.Text("Title", dialog.Dialog.transform);
            dialog.Content = Build.Text("Content", dialog.Dialog.transform);
            dialog.RootButton = Build.UI("Buttons", dialog.transform).GetComponent<RectTransform>();
            dialog.PrefabButton = Build.Prefab(() =>
            {
                var button = Build.Button("Button", null);
                Build.Text("Text", button.transform);
                return button.gameObject;
            });
            dialog.Dialog.SetActive(false);
            return dialog;
        }
    }
}
