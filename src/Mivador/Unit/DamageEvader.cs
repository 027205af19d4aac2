/*
 * Moves a troop unit out of the space covered by detected damage rays. Each Detect call fills a
 * shared collider buffer through the detector. It then builds a box around the sources that carry
 * an IRaySource, plus the points where their rays meet a plane one unit below the unit, and
 * restarts an evade coroutine on the unit. That coroutine tries sideways and backward escape
 * points and gives the first reachable one to the unit's NavMesh agent. The class does not
 * schedule Detect itself; its owner decides when to call it.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Mivador.Unit
{
    public class DamageEvader
    {
        public DamageEvader(TroopUnit unit, IDetectionProvider detector, Collider collider, int mask)
        {
            this.unit = unit;
            this.mask = mask;
            this.detector = detector;
            this.collider = collider;

            this.damageBounds = default;
        }

        public float Speed { get; set; } = 5;
        public float Accel { get; set; } = 20;
        public float EvadeMargin { get; set; } = 1;

        public void Detect()
        {
            if (detector == null || collider == null)
            {
                return;
            }

            // count is how many leading entries of the shared buffer this call filled; Take
            // ignores whatever lies past them.
            int count = detector.DetectDamage(mask, damageSources);
            if (count == 0)
            {
                return;
            }

            // This lazy query over the shared buffer is consumed within this call, by Any and
            // CalcDamageBounds.
            var facingSources = damageSources
                .Take(count)
                .Select(m => m.GetComponent<IRaySource>())
                .Where(m => m != null);

            if (!facingSources.Any())
            {
                return;
            }

            CalcDamageBounds(facingSources);

            // Stopping the running routine first keeps at most one evade coroutine per evader, and
            // that coroutine works on the freshly computed box.
            if (evadeRoutine != null)
            {
                unit.StopCoroutine(evadeRoutine);
            }
            evadeRoutine = unit.StartCoroutine(CoEvadeDamageBounds());
        }


        private void CalcDamageBounds(IEnumerable<IRaySource> facingSources)
        {
            // The first source resets the box to zero size at its position, so nothing from an
            // earlier call carries over; later sources grow the box.
            bool firstPoint = true;
            var plane = new Plane(Vector3.up, unit.transform.position + Vector3.down);
            foreach (var src in facingSources)
            {
                if (firstPoint)
                {
                    firstPoint = false;

                    damageBounds.center = src.Position;
                    damageBounds.size = Vector3.zero;
                }
                else
                {
                    damageBounds.Encapsulate(src.Position);
                }

                // Each ray is followed down to the plane, so the box covers the source and the
                // spot where its ray lands. A ray that is parallel to the plane or points away
                // from it adds nothing.
                Ray ray = new Ray(src.Position, src.Direction);
                if (plane.Raycast(ray, out var enter))
                {
                    var hit = ray.GetPoint(enter);
                    damageBounds.Encapsulate(hit);
                }
            }
        }

        private IEnumerator CoEvadeDamageBounds()
        {
            if (!collider)
            {
                yield break;
            }

            bool searching = true;
            while (searching)
            {
                // The routine ends once the unit's collider no longer overlaps the danger box.
                if (!collider.bounds.Intersects(damageBounds))
                {
                    break;
                }

                var pos = unit.transform.position;
                var backward = -unit.transform.forward;
                // Cross(backward, up) and its negation give the two horizontal directions at right
                // angles to the unit's facing; the unit never evades forward.
                var left = Vector3.Cross(backward, Vector3.up);
                var right = -left;
                var candidates = new[]
                {
                        new Ray(pos, left),
                        new Ray(pos, right),
                        new Ray(pos, backward),
                }
                .Select(m =>
                {
                    bool intersects = damageBounds.IntersectRay(m, out var enter);
                    // The escape point lies |enter| + EvadeMargin along the direction: enter 2
                    // with margin 1 gives a point 3 units away. Only rays that hit the box are
                    // kept, and the nearest point is tried first.
                    return new { Intersects = intersects, Point = pos + m.direction * (Mathf.Abs(enter) + EvadeMargin) };
                })
                .Where(m => m.Intersects)
                .OrderBy(m => Vector3.SqrMagnitude(m.Point - pos));

                if (!candidates.Any())
                {
                    break;
                }

                unit.TroopUnitStatus = TroopUnit.TroopUnitStatusEnum.DODGE;
                foreach (var cnd in candidates)
                {
                    var dept = NavMeshExtensions.SuggestPosReachable(pos, cnd.Point, unit.Agent.agentTypeID, m => GameUtility.NormalizePositionV3(m), GameUtility.GridSize);
                    // A suggestion closer than about 0.14 units (squared distance 0.02) counts as
                    // no movement. The routine then waits a frame and tries the next candidate; if
                    // every candidate fails, the while loop starts again from the unit's current
                    // position.
                    if (Vector3.SqrMagnitude(dept - pos) < 0.02f)
                    {
                        yield return null;
                    }
                    else
                    {
                        unit.Agent.speed = Speed;
                        unit.Agent.acceleration = Accel;
                        unit.Agent.destination = dept;
                        searching = false;
                        break;
                    }
                }
            }
        }

        private readonly int mask;
        private readonly Collider collider;
        private static readonly Collider[] damageSources = new Collider[128];
        private Bounds damageBounds;
        private Coroutine evadeRoutine;
        private readonly TroopUnit unit;
        private readonly IDetectionProvider detector;
    }
}
