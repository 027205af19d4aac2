/*
 * Ability that makes the troop drop what it is carrying.
 */
namespace Mivador.Unit
{
    using Mivador.Building;
    using System.Runtime.CompilerServices;

    public class TroopAbilityDiscardLadder : TroopAbilityBase
    {
        public override string Title
        {
            get
            {
                return this.LocalizedDataTitle();
            }
            set
            {
                base.Title = value;
            }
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

        public ICarryingItem CarryingItem { get; set; }

        public override void OnTrigger(Troop t)
        {
            // CarryingItem takes priority. The Ladder field is used only when CarryingItem is
            // unset and Ladder is still a live Unity object; with neither, nothing happens.
            if (CarryingItem != null)
            {
                CarryingItem.OnDrop();
            }
            else if (this.Ladder)
            {
                this.Ladder.OnDrop();
            }
        }

        public LadderWhenCarrying Ladder;
    }
}
