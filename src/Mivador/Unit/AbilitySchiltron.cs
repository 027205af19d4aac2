/*
 * Toggles a schiltron formation on a troop, with the troop's "KeyAbilitySchiltron" property as the
 * record of whether it is on. OnTrigger (local input) and BoltTriggerAbility (parameter-driven)
 * both flip that property. They then push the new state to every sub-unit whose current battle is
 * a TroopUnitBattle_SpearMan and re-send the troop's current destination. rec_schiltronMode caches
 * the last state seen, for the description text. OnShown refreshes it from the troop, and so does
 * each toggle. Entering a special battle status forces the formation off.
 */
using System;
using UnityEngine;

namespace Mivador.Unit
{
	public class AbilitySchiltron : TroopAbilityBase, IBoltTriggerAbility
	{
		public const string KeyAbilitySchiltron = "KeyAbilitySchiltron";
		private Troop m_lastTroop;
		public Sprite DataUIIconOff;
		public Sprite DataUIIconOn;
		protected bool rec_schiltronMode;

		public override string DescriptionByLevelStartFrom1(int level)
		{
			return LocalizedDataDescription();
		}
		
		public override string Description
		{
			get
			{
				// Localized description, a newline, then the on/off status line from
				// ToggleStatusDescription.
				return "" + string.Format("{0} \n", LocalizedDataDescription()) + this.ToggleStatusDescription();
			}
			set
			{
				this.DataDescription = value;
			}
		}

		protected string ToggleStatusDescription()
		{
			var k1            = LocalizeUtil.GetLocalized("UI_Element", LocalizeUtil.Suffix, "KeyText", "BattlePanel_Ability_Mode");
			var k2            = LocalizeUtil.GetLocalized("UI_Element", LocalizeUtil.Suffix, "KeyText", "BattlePanel_Ability_Formation");
			var valueToggle   = rec_schiltronMode ? LocalizeUtil.GetLocalized("UI_Element", LocalizeUtil.Suffix, "KeyText", "BattlePanel_Ability_IsOn"): LocalizeUtil.GetLocalized("UI_Element", LocalizeUtil.Suffix, "KeyText", "BattlePanel_Ability_IsOff");
			// Result is a newline, " -", the two localized labels separated by a space, then the
			// on/off word inside a red rich-text color tag.
			return string.Format("\n -{0} {1}" + "<color=red>{2}</color>", k1, k2, valueToggle);
		}
		/// <summary>
		/// Reads the state from the troop itself, so the icon and description match the troop being
		/// shown rather than whichever troop was toggled last.
		/// </summary>
		public override bool OnShown (Troop t) {
			bool _status = t.ContainsProperty(KeyAbilitySchiltron);
			rec_schiltronMode = _status;
			if (!_status) {
				DataUIIcon = DataUIIconOff;
			} else {
				DataUIIcon = DataUIIconOn;
			}
			return true;
		}

		public override bool Interrupt () {
			return true;
		}

		/// <summary>
		/// Returns false when there is no troop or it is not in schiltron. Otherwise it turns the
		/// formation off and forwards the status name to each spear-man battle.
		/// </summary>
		public override bool OnTroopSpecialStatusEnter(Troop t, string statusName) {
			// check the troop has ability
			if (t == null) {
				return false;
			}
			if (!t.ContainsProperty (KeyAbilitySchiltron)) {
				return false;
			}

			// rec_schiltronMode is not changed here; it catches up on the next OnShown or toggle.
			t.RemoveProperty (KeyAbilitySchiltron);
			foreach (var subUnit in t.Units) {
				TroopUnitBattle_SpearMan subBattleMgr = subUnit.BattleMgr.CurrentBattle as TroopUnitBattle_SpearMan;
				if (subBattleMgr != null) {
					subBattleMgr.OnSchiltronMode(false);
					subBattleMgr.OnTroopSpecialStatusEnter(statusName);
				}
			}
			return true;
		}

		public override void OnTrigger (Troop t)
		{
			m_lastTroop = t;

			//  must clear all special battle status before trigger ability
			t.ClearAllSpecialBattleStatus ();

			// trigger 
			if (Mivador.Unit.TroopMgr.UserInteractionMode == Mivador.Unit.TroopMgr.UserInteractionModeEnum.RTS) {
				// The base trigger runs only in RTS interaction mode; the toggle below runs in
				// every mode.
				base.OnTrigger (t);
			}
            
			StartCD (1);
			t.UpdateListAbilityInternalData();
            
			// State read before the flip; after the inversion below it holds the new state.
			bool status = t.ContainsProperty(KeyAbilitySchiltron);
            
			if (status)
			{
				t.RemoveProperty( KeyAbilitySchiltron );
			}
			else
			{
				t.AddProperty( KeyAbilitySchiltron );
			}
			status = !status;
			rec_schiltronMode = status;
			foreach (var subUnit in t.Units)
			{
				// Sub-units whose current battle is not a spear-man battle are skipped.
				TroopUnitBattle_SpearMan subBattleMgr = subUnit.BattleMgr.CurrentBattle as TroopUnitBattle_SpearMan;
				if (subBattleMgr != null)
				{
					subBattleMgr.OnSchiltronMode(status);
				}
			}
			// Re-sends the same destination so movement is issued again after the formation
			// change.
			t.SetDestination( t.Destination, false, true );
			MessageCenter.shared.SendMessage( "WM.UI.UPDATETROOPABILITY", t );
			
			// reset current troop status
			TroopMgr.shared.DeSelectCurrentTroop();
		}

		public bool IsAllFinished
		{
			get
			{
				return true;
			}
		}
		
		public bool BoltTriggerAbility(Troop t, int abilityLevelStartFrom1, float timeout, object w, object l, Action<bool> onFinished)
        {
	        return false;
        }
        
        /// <summary>
        /// If Params[0] is a bool already equal to the troop's state, this returns without
        /// toggling. For example, true on a troop already in schiltron does nothing. Any other
        /// value toggles. Exceptions are swallowed, and the result is true either way.
        /// </summary>
        public bool BoltTriggerAbility(BoltTroopTriggerAbility.BoltTroopTriggerAbilityParams p)
        {
	        try {
		        var o = p.Params[0];
		        if (o is bool)
		        {
			        bool status = (bool)o;
			        
			        if (p.troop.ContainsProperty(KeyAbilitySchiltron) == status)
			        {
				        return true;
			        }
				        
		        }
		        Internal_OnTrigger(p.troop);

	        } catch { }
	        return true;
        }

        /// <summary>
        /// Same toggle as OnTrigger, but without the RTS base trigger, the UI refresh message or
        /// the deselect.
        /// </summary>
        protected void Internal_OnTrigger(Troop t)
        {
	        m_lastTroop = t;

	        //  must clear all special battle status before trigger ability
	        t.ClearAllSpecialBattleStatus ();
	        StartCD (1);
	        t.UpdateListAbilityInternalData();
            
	        bool status = t.ContainsProperty(KeyAbilitySchiltron);
            
	        if (status)
	        {
		        t.RemoveProperty( KeyAbilitySchiltron );
	        }
	        else
	        {
		        t.AddProperty( KeyAbilitySchiltron );
	        }
	        status = !status;
	        rec_schiltronMode = status;
	        foreach (var subUnit in t.Units)
	        {
		        TroopUnitBattle_SpearMan subBattleMgr = subUnit.BattleMgr.CurrentBattle as TroopUnitBattle_SpearMan;
		        if (subBattleMgr != null)
		        {
			        subBattleMgr.OnSchiltronMode(status);
		        }
	        }
	        t.SetDestination( t.Destination, false, true );
        }
    }
}
