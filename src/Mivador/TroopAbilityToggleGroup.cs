using System;
using UnityEngine;

namespace Mivador
{
    namespace Unit
    {

        /// <summary>
        /// The base for abilities in a toggle group. The troop property keyed by GroupID holds the
        /// single ability of that group that is on, so at most one ability per group reads as on.
        /// OnTrigger flips this ability on or off, forcing it off when Count is 0, and asks the UI
        /// to refresh. OnShown picks the matching icon, and the Bolt entry point can request a
        /// specific state.
        /// </summary>
        public class TroopAbilityToggleGroup<T> : TroopAbilityUpgradableT<T>, ITroopAbilityToggleGroup, IBoltTriggerAbility
        {
            public Sprite DataUIIconOff;
            public Sprite DataUIIconOn;

            public bool IsAllFinished
            {
                // Toggling finishes at once, so this is always true.
                get { return true; }
            }

            public static TroopAbilityBase ActiveAbilityInGroup(Troop t, string AbilityGroupID)
            {
                TroopAbilityBase result = null;
                try
                {
                    // A stored ability counts as on only while its Count is above zero; a missing
                    // property or an exception gives null.
                    var ON_OFF = t.Property<TroopAbilityBase>(AbilityGroupID, null);
                    if(null != ON_OFF && ON_OFF.Count > 0)
                    {
                        result = ON_OFF;
                    }
                }
                catch { }
                return result;
            }

            public bool isON()
            {
                return ActiveAbilityInGroup(TroopOwner,GroupID) == this;
            }

            public override void Init()
            {
                base.Init();
            }

            public override void OnTrigger(Troop t)
            {
                if (Count > 0)
                {
                    // Turning an ability on stores it under the group key, where it becomes the
                    // one isON compares against.
                    if (isON())
                    {
                        t.RemoveProperty(this.GroupID);
                    }
                    else
                    {
                        t.AddProperty(this.GroupID, this);
                    }
                }
                else
                {
                    // With no count left, the group key is removed whichever ability set it.
                    t.RemoveProperty(this.GroupID);
                }
                Share<MessageCenter>.shared.SendMessage("WM.UI.UPDATETROOPABILITY", t);
            }

            public override bool OnShown(Troop t)
            {
                if(false == isON())
                {
                    DataUIIcon = DataUIIconOff;
                }
                else
                {
                    DataUIIcon = DataUIIconOn;
                }
                return true;
            }

            public bool BoltTriggerAbility(Troop t, int abilityLevelStartFrom1,float timeout, object w, object l, Action<bool> onFinished)
            {
                // The timed overload is not supported and always returns false.
                return false;
            }

            public bool BoltTriggerAbility(BoltTroopTriggerAbility.BoltTroopTriggerAbilityParams p)
            {
                try
                {
                    // A bool first parameter is the wanted state and toggles only when it differs;
                    // any other value simply toggles. Exceptions, such as an empty Params, are
                    // swallowed and true is still returned.
                    if (p.Params[0] is bool active)
                    {
                        if(isON()!=active)
                            OnTrigger(p.troop);
                    }
                    else
                    {
                        OnTrigger(p.troop);
                    }
                }
                catch { }
                return true;
            }
        }
    }
}
