/*
 * Decides a graph condition: whether a point lies inside any of the given trigger colliders.
 * CheckIsTrue picks the point, walks the collider array and returns true at the first match.
 */
using UnityEngine;
using Unity.VisualScripting;

namespace Mivador
{
    [UnitCategory("条件")]
    [UnitTitle("坐标是否位于碰撞体内")]
    [UnitSubtitle("坐标是否位于碰撞体内")]
    [TypeIcon(typeof(bool))]
    public class BoltPositionWithinArea : BoltConditionBase
    {
        [PortLabel("Position")]
        public ValueInput Pos { get; private set; }
        [PortLabel("Colliders")]
        public ValueInput Colliders { get; private set; }

        protected override void Definition()
        {
            Pos = ValueInput<Vector3>("Pos");
            Colliders = ValueInput<Collider[]>("Colliders",new Collider[]{ });
            base.Definition();
        }

        protected override bool CheckIsTrue(Flow flow)
        {
           // An unconnected Pos port falls back to the graph owner's position, so the port's own
           // default value is never used.
           Vector3 pos = Pos.connection == null ? this.gameObject(flow).transform.position : flow.GetValue<Vector3>(Pos);

            object[] colliders =  flow.GetValue<object[]>(Colliders);
            if(colliders.IsNullOrEmpty())
            {
                return false;
            }

            foreach(Collider c in colliders)
            {
                if(c.enabled && c.gameObject.activeInHierarchy && c.isTrigger)
                {
                    c.ClosestPoint(pos);
                    // Collider.ClosestPoint returns the point itself when it is inside the
                    // collider, and Vector3 == compares within a small tolerance, so a match means
                    // inside or on the surface.
                    if(c.ClosestPoint(pos) == pos)
                    {
                        return true;
                    }
                }
            }

            return false;
        }
    }
}
