/*
 * Implements an ability that flips a named property on a troop each time it fires, with the shown
 * icon following that property. OnShown picks the on or off icon from whether the troop currently
 * holds KeyAbility. OnTrigger starts a cooldown of 1, refreshes the troop's ability data, adds or
 * removes the property, passes the new state to OnToggle and deselects the troop. Subclasses
 * supply KeyAbility and may override OnToggle.
 */
using LORVIRA;
using UnityEngine;
namespace Mivador.Unit
{
    public abstract class AbilityToggleBase : TroopAbilityBase
    {
        public Sprite DataUIIconOff;

        public Sprite DataUIIconOn;

        protected abstract string KeyAbility { get; }

        public override string DescriptionByLevelStartFrom1(int level)
        {
            return LocalizedDataDescription();
        }

        public override string Description
        {
            get
            {
                return LocalizedDataDescription();
            }
            set
            {
                DataDescription = value;
            }
        }

        /// <summary>
        /// Picks the icon from the property as it is at display time, and returns true in both
        /// cases.
        /// </summary>
        public override bool OnShown(Troop t)
        {
            if (!t.ContainsProperty(KeyAbility))
            {
                DataUIIcon = DataUIIconOff;
            }
            else
            {
                DataUIIcon = DataUIIconOn;
            }
            return true;
        }

        public override void OnTrigger(Troop t)
        {
            base.OnTrigger(t);
            StartCD(1);
            t.UpdateListAbilityInternalData();
            // The state is read before it is changed, so OnToggle receives !wasOn; e.g. a troop
            // without the property gets it added and OnToggle(t, true) is called.
            bool wasOn = t.ContainsProperty(KeyAbility);
            if (wasOn)
            {
                t.RemoveProperty(KeyAbility);
            }
            else
            {
                t.AddProperty(KeyAbility);
            }
            OnToggle(t, !wasOn);
            Singleton<TroopMgr>.shared.DeSelectCurrentTroop();
        }

        /// <summary>
        /// Reports the toggle, keyed by the concrete class name, to the current battle of each unit
        /// when that battle implements IOnAbilityToggle. A troop with three units therefore sends
        /// the report three times.
        /// </summary>
        protected virtual void OnToggle(Troop t, bool isOn)
        {
            if (null == t)
            {
                return;
            }
            string name = GetType().Name;
            foreach (TroopUnit unit in t.Units)
            {
                var onAbilityToggle = unit.BattleMgr.CurrentBattle as IOnAbilityToggle;
                onAbilityToggle?.OnAbilityToggle(name, isOn);
            }
        }
    }
}
