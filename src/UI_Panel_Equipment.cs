/*
 * Switches an equipment panel between an overview page and two equipment-change pages, combat and
 * siege, each backed by its own slot manager and inventory models. Start waits for each page's
 * models to report Init, hides each page once it is ready, then sets init and closes the panel.
 * Page switching runs through the WM_UI_EQUIPMENT_SWITCH_PANEL message. The handler shows one
 * page, carries the overview's selected slot over to the chosen page, and registers an escape-key
 * action whose behaviour (close everything or return to the overview) is chosen per page in the
 * inspector. OnEnable and OnDisable hide or show the game menu and fire the on/off callbacks, the
 * on callback and menu hide only once init is set.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Mivador;
using Mivador.UI;

public class UI_Panel_Equipment : PanelBaseView
{
    public enum EquipmentPanelType
    {
        Overall,
        Combat,
        Siege,
    }

    /// <summary>
    /// Page shown each time the panel is enabled after init; a page that is the default hides its
    /// back button, and its escape action gets no overview key.
    /// </summary>
    [Header("默认页面")]
    public EquipmentPanelType DefaultPanelType = EquipmentPanelType.Overall;

    //overall
    [Header("总览页面")]
    public RectTransform Rect_Overall;
    public UI_EquipmentSlotMgrView SlotMgrView_Overall;

    public enum EquipmentPanelEscapeType
    {
        CloseTab,
        BackToOverall
    }

    /// <summary>
    /// Per-page escape behaviour, read by HandleEscapeLogic when the page's escape action fires.
    /// </summary>
    public EquipmentPanelEscapeType EscapeType_Overall = EquipmentPanelEscapeType.CloseTab;

    [Header("换装备页面（战斗）")]
    //combat
    public RectTransform Rect_Combat;
    public UI_EquipmentSlotMgrView SlotMgrView_Combat;
    public UI_EquipmentInventoryView InventoryView_Combat;
    public EquipmentPanelEscapeType EscapeType_Combat = EquipmentPanelEscapeType.BackToOverall;

    [Header("换装备页面（器械）")]
    //siege
    public RectTransform Rect_Siege;
    public UI_EquipmentSlotMgrView SlotMgrView_Siege;
    public UI_EquipmentInventoryView InventoryView_Siege;
    public EquipmentPanelEscapeType EscapeType_Siege = EquipmentPanelEscapeType.BackToOverall;

    [Header("返回按钮")]
    public Button Btn_Back;

    /// <summary>
    /// Escape actions are keyed by this prefix plus the page name, for example
    /// "EquipmentPanel_Combat".
    /// </summary>
    public const string EquipmentPanelEscapePrefix = "EquipmentPanel_";

    /// <summary>
    /// Invoked from OnEnable and OnDisable, and only after init is set.
    /// </summary>
    public System.Action EquipmentPanelOn;
    public System.Action EquipmentPanelOff;

    /// <summary>
    /// Set at the end of Start, once every page's models report Init.
    /// </summary>
    protected bool init;
    protected EquipmentPanelType current_panel = EquipmentPanelType.Overall;

    protected UI_EquipmentSlotMgrModel slot_mgr_overall;
    protected UI_EquipmentSlotMgrModel slot_mgr_combat;
    protected UI_EquipmentInventoryModel inventory_combat;
    protected UI_EquipmentSlotMgrModel slot_mgr_siege;
    protected UI_EquipmentInventoryModel inventory_siege;
    void Awake()
    {
        // Registers the attributed handlers such as OnSwitchPanel with MessageCenter.
        Share<MessageCenter>.shared.Register(this);
    }

    protected void OnEnable()
    {
        // The overview is activated on every enable; before init, this keeps it active while Start
        // waits for its slot manager.
        Rect_Overall.gameObject.SetActive(true);

        if(init)
        {
            //prevent slot disable warning
            Rect_Combat.gameObject.SetActive(false);
            Rect_Siege.gameObject.SetActive(false);
        }

        // Before Start finishes, enabling only shows the overview; the callback, menu hide and
        // switch to the default page happen only once init is set.
        if (init)
        {
            EquipmentPanelOn?.Invoke();
            Share<MessageCenter>.shared.SendMessage("WM_UI_GAMEMENU_HIDE");
            Share<MessageCenter>.shared.SendMessage("WM_UI_EQUIPMENT_SWITCH_PANEL", DefaultPanelType);
        }
    }

    IEnumerator Start()
    {      
        slot_mgr_overall = SlotMgrView_Overall.GetComponent<UI_EquipmentSlotMgrModel>();

        slot_mgr_combat = SlotMgrView_Combat.GetComponent<UI_EquipmentSlotMgrModel>();
        inventory_combat = InventoryView_Combat.GetComponent<UI_EquipmentInventoryModel>();

        slot_mgr_siege = SlotMgrView_Siege.GetComponent<UI_EquipmentSlotMgrModel>();
        inventory_siege = InventoryView_Siege.GetComponent<UI_EquipmentInventoryModel>();

        // Pages are awaited in order: the overview, then combat, then siege.
        while(!slot_mgr_overall.Init)
        {
            yield return null;
        }


        //avoid create slot while disable object
        Rect_Overall.gameObject.SetActive(false);

        // Waits until both the slot manager and the inventory have initialised.
        while (!slot_mgr_combat.Init || !inventory_combat.Init)
        {
            yield return null;
        }

        //avoid create slot while disable object
        Rect_Combat.gameObject.SetActive(false);

        while (!slot_mgr_siege.Init || !inventory_siege.Init)
        {
            yield return null;
        }

        //avoid create slot while disable object
        Rect_Siege.gameObject.SetActive(false);

        init = true;

        // Setup ends with the panel closed; later openings find init set and switch to the default
        // page.
        ClosePanel();
    }

    [OnMessage("WM_UI_EQUIPMENT_SWITCH_PANEL")]
    protected void OnSwitchPanel(object w = null, object l = null)
    {
        // w must be a boxed EquipmentPanelType; null is logged and ignored.
        if(w == null)
        {
            Debug.LogError("Can't switch panel, invalid panel type!");
            return;
        }

        var panel_type = (EquipmentPanelType)w;
        switch(panel_type)
        {
            case EquipmentPanelType.Overall:
                current_panel = EquipmentPanelType.Overall;
                // The overview has no back button, and its escape action uses EscapeType_Overall,
                // which defaults to closing everything.
                Btn_Back.gameObject.SetActive(false);
                Rect_Combat.gameObject.SetActive(false);
                Rect_Siege.gameObject.SetActive(false);
                Rect_Overall.gameObject.SetActive(true);

                // The action removes itself before running, so each escape press is handled once
                // and the next page switch registers it again.
                MapEditEscapeController.current?.RegisterAction(() => 
                {
                    MapEditEscapeController.current.UnregisterAction(EquipmentPanelEscapePrefix + EquipmentPanelType.Overall.ToString());
                    HandleEscapeLogic(EscapeType_Overall);

                }, EquipmentPanelEscapePrefix + EquipmentPanelType.Overall.ToString());
                break;

            case EquipmentPanelType.Combat:
                current_panel = EquipmentPanelType.Combat;
                // The back button is shown only when this page is not the default, since otherwise
                // there is no overview to return to.
                Btn_Back.gameObject.SetActive(DefaultPanelType != EquipmentPanelType.Combat);
                Rect_Overall.gameObject.SetActive(false);
                Rect_Siege.gameObject.SetActive(false);
                Rect_Combat.gameObject.SetActive(true);

                // With a slot picked on the overview, the slot of the same type and group index is
                // selected here; for example, group index 1 picks the second combat slot of that
                // type.
                if(slot_mgr_overall.SelectedSlot != null)
                {
                    //select combat slots
                    List<UI_EquipmentSlot> combat_slots = new List<UI_EquipmentSlot>();

                    combat_slots.AddRange(slot_mgr_combat.GetSlotBySlotType(slot_mgr_overall.SelectedSlot.SlotType));
                    if(combat_slots != null)
                    {
                        combat_slots[slot_mgr_overall.SelectedSlot.SlotGroupIndex].SlotToggle.isOn = true;
                        combat_slots[slot_mgr_overall.SelectedSlot.SlotGroupIndex].SelectSlot();
                    }
                }
                else
                {
                    //find first slot
                    foreach(var slot in slot_mgr_combat.Slots)
                    {
                        if(slot.gameObject.activeInHierarchy)
                        {
                            slot.SlotToggle.isOn = true;
                            slot.SelectSlot();
                            break;
                        }
                    }
                }

                    // The third argument passes the overview's escape key only when combat is not
                    // the default page; otherwise null is passed.
                    MapEditEscapeController.current?.RegisterAction(() =>
                    {
                        MapEditEscapeController.current?.UnregisterAction(EquipmentPanelEscapePrefix + EquipmentPanelType.Combat.ToString());
                        HandleEscapeLogic(EscapeType_Combat);

                    }, EquipmentPanelEscapePrefix + EquipmentPanelType.Combat.ToString(), DefaultPanelType != EquipmentPanelType.Combat ? EquipmentPanelEscapePrefix + EquipmentPanelType.Overall.ToString() : null);

                break;

            case EquipmentPanelType.Siege:
                current_panel = EquipmentPanelType.Siege;
                Btn_Back.gameObject.SetActive(DefaultPanelType != EquipmentPanelType.Siege);
                Rect_Overall.gameObject.SetActive(false);
                Rect_Combat.gameObject.SetActive(false);
                Rect_Siege.gameObject.SetActive(true);

                // Same carry-over of the overview's selection as on the combat page, against the
                // siege slot manager.
                if (slot_mgr_overall.SelectedSlot != null)
                {
                    //select siege slots
                    List<UI_EquipmentSlot> siege_slots = new List<UI_EquipmentSlot>();

                    siege_slots.AddRange(slot_mgr_siege.GetSlotBySlotType(slot_mgr_overall.SelectedSlot.SlotType));
                    if (siege_slots != null)
                    {
                        siege_slots[slot_mgr_overall.SelectedSlot.SlotGroupIndex].SlotToggle.isOn = true;
                        siege_slots[slot_mgr_overall.SelectedSlot.SlotGroupIndex].SelectSlot();
                    }
                }
                else
                {
                    //find first slot
                    foreach (var slot in slot_mgr_siege.Slots)
                    {
                        if (slot.gameObject.activeInHierarchy)
                        {
                            slot.SlotToggle.isOn = true;
                            slot.SelectSlot();
                            break;
                        }
                    }
                }

                // The overview key is passed only when siege is not the default page.
                MapEditEscapeController.current?.RegisterAction(() =>
                {
                    MapEditEscapeController.current?.UnregisterAction(EquipmentPanelEscapePrefix + EquipmentPanelType.Siege.ToString());
                    HandleEscapeLogic(EscapeType_Siege);

                }, EquipmentPanelEscapePrefix + EquipmentPanelType.Siege.ToString(), DefaultPanelType != EquipmentPanelType.Siege ? EquipmentPanelEscapePrefix + EquipmentPanelType.Overall.ToString() : null);

                break;
        }
    }
    /// <summary>
    /// Broadcasts close-all and blur-off, then closes this panel; the CloseTab escape type ends
    /// here.
    /// </summary>
    public void CloseTab()
    {
        Share<MessageCenter>.shared.SendMessage("WM_UI_MERCENARY_PANEL_CLOSE_ALL");
        Share<MessageCenter>.shared.SendMessage("WM_UI_SWITCH_BLUR_EFFECT", false);
        ClosePanel();
    }

    /// <summary>
    /// Sends the switch message with Overall, which shows the overview and registers its escape
    /// action again.
    /// </summary>
    public void BackToOverAllPanel()
    {
        Share<MessageCenter>.shared.SendMessage("WM_UI_EQUIPMENT_SWITCH_PANEL", EquipmentPanelType.Overall);
    }

    protected void HandleEscapeLogic(EquipmentPanelEscapeType escape_type)
    {
        // Maps the page's configured escape type to closing everything or returning to the
        // overview.
        switch(escape_type)
        {
            case EquipmentPanelEscapeType.CloseTab:
                CloseTab();
                break;

            case EquipmentPanelEscapeType.BackToOverall:
                BackToOverAllPanel();
                break;
        }
    }

    protected void OnDisable()
    {
        // Sent on every disable, including the one before init is set.
        Share<MessageCenter>.shared.SendMessage("WM_UI_GAMEMENU_SHOW");

        if(init)
        {
            EquipmentPanelOff?.Invoke();
            // Removes the overview's escape action when the panel closes.
            MapEditEscapeController.current?.UnregisterAction(EquipmentPanelEscapePrefix + EquipmentPanelType.Overall.ToString());
        }
    }
}
