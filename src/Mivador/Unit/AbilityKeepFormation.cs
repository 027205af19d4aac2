/*
 * Toggles a keep-formation property on a troop. Each trigger starts the cooldown, refreshes the
 * troop's ability data and flips the property; turning it on also re-sends the troop's current
 * destination. A UI update message follows in both cases. OnShown picks the on or off icon from
 * the same property, and the description is the same at every level.
 */
using UnityEngine;

namespace Mivador.Unit
{
    public class AbilityKeepFormation : TroopAbilityBase
    {
        public const string KeyAbilityKeepFormation = "KeyAbilityKeepFormation";

        public UnityEngine.Sprite DataUIIconOff;
        public UnityEngine.Sprite DataUIIconOn;

        /// <summary>
        /// 根据等级获取改变之后的描述
        /// </summary>
        public override string DescriptionByLevelStartFrom1(int level)
        {
            return LocalizedDataDescription();
        }
        public override string Description
        {
            get => LocalizedDataDescription();
            set => DataDescription = value;
        }
        public override bool OnShown(Troop t)
        {
            if (!t.ContainsProperty(KeyAbilityKeepFormation))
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
            StartCD();
            t.UpdateListAbilityInternalData();
           
            if (t.ContainsProperty(KeyAbilityKeepFormation))
            {
                 t.RemoveProperty(KeyAbilityKeepFormation);
            }
            else
            {
                t.AddProperty(KeyAbilityKeepFormation);
                // Only the switch-on path re-issues the destination; switching off leaves the
                // troop's current movement as it is.
                t.SetDestination(t.Destination, false, true, default, false, false, true);
            }
               Share<MessageCenter>.shared.SendMessage("WM.UI.UPDATETROOPABILITY", t);

        }
    }
}
