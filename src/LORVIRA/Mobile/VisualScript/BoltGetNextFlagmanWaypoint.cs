/*
 * Two Visual Scripting units that read the TroopMgr's flagman path provider. One outputs the next
 * waypoint, or the graph owner's position when there is none; the other outputs whether a waypoint
 * exists. Both are value-only: their outputs are computed when a port is read, and DoAction does
 * nothing.
 */
using Mivador;
using Mivador.Unit;
using Unity.VisualScripting;
using UnityEngine;

namespace LORVIRA.Mobile.VisualScript
{
    [UnitCategory("Troop")]
    [UnitTitle("(Get) Next Flagman's Waypoint")]
    [TypeIcon(typeof(Unity.VisualScripting.IUnit))]
    public class BoltGetNextFlagmanWaypoint : BoltCustomSimpleUnit
    {
        // Inputs
        [DoNotSerialize]
        [PortLabel("Troop (self, Troop)")] 
        public ValueInput Troop { get; private set; }

        // Outputs
        [DoNotSerialize]
        [PortLabel("Waypoint (Vector3)")]
        public ValueOutput Position { get; private set; }

        protected override void CustomDefinition()
        {
            Troop = ValueInput<Troop>("Troop");
            Position = ValueOutput<Vector3>("Position",
                flow => Singleton<TroopMgr>.shared.FlagmanPathProvider.NextWaypoint()
                    ?? gameObject(flow).transform.position);
        }

        protected override void DoAction(Flow flow)
        {
            // no imperative logic
        }
    }

    [UnitCategory("Troop")]
    [UnitTitle("(Get) Flagman Has Waypoint")]
    [TypeIcon(typeof(Unity.VisualScripting.IUnit))]
    public class BoltFlagmanHasWaypoint : BoltCustomSimpleUnit
    {
        // Inputs
        [DoNotSerialize, PortLabel("Troop (self, Troop)")]
        public ValueInput Troop { get; private set; }

        // Outputs
        [DoNotSerialize, PortLabel("Yes (bool)")]
        public ValueOutput Yes { get; private set; }

        protected override void CustomDefinition()
        {
            Troop = ValueInput<Troop>("Troop");
            // Computed at each read of the port, so it reflects the provider's state at that
            // moment.
            Yes = ValueOutput<bool>("Yes", flow => Singleton<TroopMgr>.shared.FlagmanPathProvider.HasWaypoint);
        }

        protected override void DoAction(Flow flow)
        {
            // no imperative logic
        }
    }
}
