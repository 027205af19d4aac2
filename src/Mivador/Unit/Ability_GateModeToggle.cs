/*
 * Switches a gate between Auto and Manual mode. Each trigger starts a one-unit cooldown, flips
 * GateMode, swaps the button icon and tells the gate controller the new mode. It then refreshes
 * the ability UI and returns the battle state machine to Select.
 */
namespace Mivador.Unit
{
    using Mivador.Core;
    using Photon.Pun;
    using LORVIRA;
    using UnityEngine;

    public class Ability_GateModeToggle : TroopAbilityBase
    {
        public override string DescriptionByLevelStartFrom1(int level)
        {
            return this.LocalizedDataDescription();
        }

        public override string Description
        {
            get
            {
                return this.LocalizedDataDescription();
            }
            set
            {
                base.DataDescription = value;
            }
        }

        public override bool OnShown(Troop t)
        {
            return true;
        }

        public override void OnTrigger(Troop t)
        {
            base.OnTrigger(t);
            base.StartCD(1);
            t.UpdateListAbilityInternalData();
            // This refresh runs before the gate check, so the UI is updated even when no
            // GateController exists.
            Share<MessageCenter>.shared.SendMessage("WM.UI.UPDATETROOPABILITY", t);
            GateController componentInChildren = t.GetComponentInChildren<GateController>();
            if (null == componentInChildren)
            {
                return;
            }
            // Manual mode pairs with the ToggleOff icon and Auto with ToggleOn; any other mode
            // value is left unchanged.
            switch (componentInChildren.GateMode)
            {
                case GateController.GateModeEnum.Auto:
                    componentInChildren.GateMode = GateController.GateModeEnum.Manual;
                    this.DataUIIcon = this.DataUIIconToggleOff;
                    componentInChildren.OnGateModeToggleChanged(componentInChildren.GateMode);
                    break;

                case GateController.GateModeEnum.Manual:
                    componentInChildren.GateMode = GateController.GateModeEnum.Auto;
                    this.DataUIIcon = this.DataUIIconToggleOn;
                    componentInChildren.OnGateModeToggleChanged(componentInChildren.GateMode);
                    break;
            }
            // A second refresh after the switch carries the new icon.
            Share<MessageCenter>.shared.SendMessage("WM.UI.UPDATETROOPABILITY", t);
            CurrentBaseT<BattleFSMController>.current.SwitchState(BattleFSMController.BattleStateType.Select);
        }

        public Sprite DataUIIconToggleOn;
        public Sprite DataUIIconToggleOff;
    }
}
