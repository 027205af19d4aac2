/*
 * An ability that switches auto-fire for every living unit of a troop that carries an
 * IAutoFireToggle. It flips the state when triggered by the player or through Bolt. It also
 * listens on MessageCenter for push, pop and set messages, so other code can force a state and
 * later restore it. rec_autofire_status holds the last state applied and picks the icon and status
 * text. last_troop is the troop that pop and set messages fall back to.
 */
using Mivador.Unit;
using System.Collections.Generic;
using UnityEngine;
using System;
using Mivador;
/// <summary>
/// auto fire toggle
/// </summary>
public class TroopAbilityAutoFireToggle : TroopAbilityBase, IBoltTriggerAbility
{
    #region public
    public const string AUTOFIRETOGGLE_ABILITY_ID = "Ability_AutoFireToggle";
    public const string PUSH_STATE = "Ability_AutoFire_PushState";
    public const string POP_STATE = "Ability_AutoFire_PopState";
    public const string SET_STATE = "Ability_AutoFire_SetState";

    public bool TroopAutoFireStatus { get { return rec_autofire_status; } }
    /// <summary>
    /// The text is the localized description followed by a mode line with the on/off word in red.
    /// </summary>
    public override string Description
    {
        get
        {
            return
                string.Format("{0} \n", LocalizedDataDescription()) +
                ToggleStatusDescription();
        }
        set
        {
            DataDescription = value;
        }
    }
    protected string ToggleStatusDescription()
    {
        string str_1 = LocalizeUtil.GetLocalized("UI_Element", LocalizeUtil.Suffix, "KeyText", "BattlePanel_Ability_Mode");
        string str_2 = LocalizeUtil.GetLocalized("UI_Element", LocalizeUtil.Suffix, "KeyText", "BattlePanel_Ability_Autofire");
        string str_3 = (rec_autofire_status) ?
            LocalizeUtil.GetLocalized("UI_Element", LocalizeUtil.Suffix, "KeyText", "BattlePanel_Ability_IsOn") :
            LocalizeUtil.GetLocalized("UI_Element", LocalizeUtil.Suffix, "KeyText", "BattlePanel_Ability_IsOff");
        return string.Format("\n -{0} {1}<color=red>{2}</color>", str_1, str_2, str_3);
    }


    public override TroopAbilityTypeEnum AbilityType
    {
        get
        {
            return TroopAbilityTypeEnum.AdvancedCommand;
        }

        set
        {
        }
    }
    #endregion public

    #region protected
    protected List<IAutoFireToggle> toggle_units = new List<IAutoFireToggle>();
    private readonly Stack<bool> stack = new Stack<bool>();
    #endregion

    #region mono
    protected override void Awake()
    {
        // Handlers are registered in Awake and removed in OnDestroy, so they stay live while the
        // object is disabled.
        Share<MessageCenter>.shared.Register(PUSH_STATE, OnPushState);
        Share<MessageCenter>.shared.Register(POP_STATE, OnPopState);
        Share<MessageCenter>.shared.Register(SET_STATE, OnSetState);
    }
    void OnEnable()
    {
        // Reads the first collected unit; before any Toggle the list is empty and the status
        // starts as off.
        rec_autofire_status = GetTroopAutoFireStatus();
        UpdateAbilityStatus();
    }
    protected override void OnDestroy()
    {
        Share<MessageCenter>.shared.UnRegister(PUSH_STATE, OnPushState);
        Share<MessageCenter>.shared.UnRegister(POP_STATE, OnPopState);
        Share<MessageCenter>.shared.UnRegister(SET_STATE, OnSetState);
    }

    public override void OnTrigger(Troop t)
    {
        if (t == null)
            return;
        Toggle(t, !rec_autofire_status);
        Singleton<TroopMgr>.shared.DeselectTroopBasedOnInteractionMode(t, TroopMgr.WhoWannaDeselectTroopEnum.CastingSkill_Active);

    }

    void Toggle(Troop t, bool status)
    {
        toggle_units.Clear();

        last_troop = t;
        // Only living units whose BattleMgr has an IAutoFireToggle child take part.
        for (int i = 0; i < last_troop.Units.Count; i++)
        {
            if (last_troop.Units[i].IsUnitAlive)
            {
                IAutoFireToggle toggle = last_troop.Units[i].BattleMgr.GetComponentInChildren<IAutoFireToggle>();
                if (toggle != null)
                {
                    toggle_units.Add(toggle);
                }
            }

        }

        // If no unit can toggle, the status and icon stay as they were, though last_troop has
        // already changed.
        if (toggle_units == null || toggle_units.Count <= 0)
            return;
        rec_autofire_status = status;
        for (int i = 0; i < toggle_units.Count; i++)
        {
            toggle_units[i].ToggleAutoFire(rec_autofire_status);
        }
        UpdateAbilityStatus();
    }

    protected void UpdateAbilityStatus()
    {
        if (rec_autofire_status)
        {
            DataUIIcon = AutoFiringOnIcon;
        }
        else
        {
            DataUIIcon = AutoFiringOffIcon;
        }
    }

    void OnPushState(object w, object l)
    {
        if (w is Troop t && l is bool)
        {
            bool b = (bool)l;

            // Saves the current status before forcing a new one, so POP_STATE can restore it.
            // Example: status off, a push of true leaves the stack as [false] with status on, and
            // a pop turns it off again.
            stack.Push(rec_autofire_status);
            Toggle(t, b);
        }
    }
    void OnPopState(object w, object l)
    {
        // Pop applies to last_troop, which may differ from the troop that was pushed if another
        // toggle happened in between.
        if (stack.Count > 0 && last_troop != null)
        {
            bool b = stack.Pop();

            Toggle(last_troop, b);
        }
    }
    void OnSetState(object w, object l)
    {
        if (l is bool)
        {
            bool b = (bool)l;
            Troop t;
            // A message without a Troop in w falls back to last_troop.
            t = w as Troop ?? last_troop;
            if (t == null)
                return;
            Toggle(t, b);
            Share<MessageCenter>.shared.SendMessage("WM.UI.UPDATETROOPABILITY", t);
        }
    }
    #endregion

    #region private
    protected bool GetTroopAutoFireStatus()
    {
        if (toggle_units == null || toggle_units.Count == 0)
            return false;
        for (int i = 0; i < toggle_units.Count; i++)
        {
            if (toggle_units[i] != null)
                return toggle_units[i].IsAutoFire;
        }
        return false;
    }

    #endregion

    #region serializedField
    [SerializeField]
    protected Sprite AutoFiringOnIcon;
    [SerializeField]
    protected Sprite AutoFiringOffIcon;
    #endregion

    #region members
    protected Troop last_troop;
    protected bool rec_autofire_status;
    #endregion

    #region IBoltTriggerAbility
    /// <summary>
    /// Toggling finishes at once, so there is never pending work.
    /// </summary>
    public bool IsAllFinished { get { return true; } }

    public bool BoltTriggerAbility(BoltTroopTriggerAbility.BoltTroopTriggerAbilityParams p)
    {
        Toggle(p.troop, !rec_autofire_status);
        return true;
    }
    /// <summary>
    /// This overload does nothing and reports false.
    /// </summary>
    public bool BoltTriggerAbility(Troop t, int abilityLevelStartFrom1, float timeout, object w, object l, Action<bool> onFinished)
    {
        return false;
    }
    #endregion
}
