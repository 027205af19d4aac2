/*
 * Lets a player open or close a gate by hand. The button is hidden while the gate's controller is
 * in Auto mode, and its icon shows what a press would do. A press starts a one-unit cooldown and
 * flips the door through a Photon RPC sent to all clients. It then refreshes the ability UI and
 * deselects the troop as a skill cast does.
 */
namespace Mivador.Unit
{
    using Mivador.Core;
    using Photon.Pun;
    using LORVIRA;
    using UnityEngine;

    public class Ability_GateManuallyControl : TroopAbilityBase
    {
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

        public override string DescriptionByLevelStartFrom1(int level)
        {
            return this.LocalizedDataDescription();
        }

        public override bool OnShown(Troop t)
        {
            GateController componentInChildren = t.GetComponentInChildren<GateController>();
            // A gate in Auto mode hides the button. Otherwise an open door shows the close icon
            // and a closed door shows the open icon.
            if (componentInChildren.GateMode == GateController.GateModeEnum.Auto)
            {
                return false;
            }
            if (componentInChildren.IsDoorOpen)
            {
                this.DataUIIcon = this.DataUIIconCloseDoor;
            }
            else
            {
                this.DataUIIcon = this.DataUIIconOpenDoor;
            }
            return true;
        }

        public override void OnTrigger(Troop t)
        {
            base.OnTrigger(t);
            base.StartCD(1);
            t.UpdateListAbilityInternalData();
            GateController componentInChildren = t.GetComponentInChildren<GateController>();
            // Without a GateController the method stops here, after the cooldown has already
            // started.
            if (null == componentInChildren)
            {
                return;
            }
            if (componentInChildren.IsDoorOpen)
            {
                componentInChildren.PunCloseDoor(RpcTarget.All);
            }
            else
            {
                componentInChildren.PunOpenDoor(RpcTarget.All);
            }
            Share<MessageCenter>.shared.SendMessage("WM.UI.UPDATETROOPABILITY", t);
            Singleton<TroopMgr>.shared.DeselectTroopBasedOnInteractionMode(t, TroopMgr.WhoWannaDeselectTroopEnum.CastingSkill_Active);
        }

        public Sprite DataUIIconCloseDoor;
        public Sprite DataUIIconOpenDoor;
    }
}
