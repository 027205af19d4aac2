/*
 * A component form of the damage evasion logic, marked obsolete in favour of DamageEvader. Start
 * finds the TroopUnit among its parents and the detection provider among its children. When both
 * exist and the unit has an agent, Start calls Detect every detectInterval seconds. Unlike
 * DamageEvader, Detect keeps only sources whose rays come roughly toward the unit's front. It then
 * builds the same danger box and restarts the same kind of evade coroutine on this component.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Mivador.Unit
{
    [System.Obsolete("Use DamageEvader instead!")]
    public class UnitEvadeDamage : MonoBehaviour
    {
        [SerializeField]
        private float detectInterval = 1;
        [SerializeField]
        private LayerMask mask;
        [SerializeField]
        private Collider collider;
        [SerializeField]
        private float evadeMargin = 1;
        [SerializeField]
        private float speed = 5;
        [SerializeField]
        private float accel = 20;

        private Bounds damageBounds;
        /// <summary>
        /// One 128-slot buffer is shared by every instance and refilled on each Detect call.
        /// </summary>
        private static readonly Collider[] damageSources = new Collider[128];
        private Coroutine evadeRoutine;
        private TroopUnit unit;
        private IDetectionProvider detector;
        private void Start()
        {
            unit = GetComponentInParent<TroopUnit>();
            detector = GetComponentInChildren<IDetectionProvider>();
            if (unit && unit.Agent && detector != null)
            {
                // InvokeRepeating calls the method by name, so Detect must keep that name. Without
                // a unit, an agent or a detector, polling never starts.
                InvokeRepeating("Detect", detectInterval, detectInterval);
            }
            damageBounds = default;
        }

        private void Detect()
        {
            if (detector == null || collider == null)
            {
                // Polling stops for good when the detector or collider is missing; only a new
                // InvokeRepeating would resume it.
                CancelInvoke("Detect");
                return;
            }

            int count = detector.DetectDamage((int)mask, damageSources);
            if (count == 0)
            {
                return;
            }

            Vector3 fwd = transform.forward;

            var facingSources = damageSources
                .Take(count)
                .Select(m => m.GetComponent<IRaySource>())
                .Where(m => m != null && Vector3.Dot(-m.Direction, fwd) > 0.3f);

            if (!facingSources.Any())
            {
                return;
            }

            CalcDamageBounds(facingSources);

            if (evadeRoutine != null)
            {
                StopCoroutine(evadeRoutine);
            }
            evadeRoutine = StartCoroutine(CoEvadeDamageBounds());
        }

        private void CalcDamageBounds(IEnumerable<IRaySource> facingSources)
        {
            bool firstPoint = true;
            // The plane lies one unit below the unit. Each ray's landing point on it is added to
            // the box, so the box covers the ground the ray reaches.
            var plane = new Plane(Vector3.up, transform.position + Vector3.down);
            foreach (var src in facingSources)
            {
                if (firstPoint)
                {
                    firstPoint = false;

                    // The first source resets the box, discarding the bounds from the previous
                    // Detect.
                    damageBounds.center = src.Position;
                    damageBounds.size = Vector3.zero;
                }
                else
                {
                    damageBounds.Encapsulate(src.Position);
                }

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
                if (!collider.bounds.Intersects(damageBounds))
                {
                    break;
                }

                var pos = transform.position;
                var backward = -transform.forward;
                // These are the sideways and backward escape directions; the unit never evades
                // forward.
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
                    // The escape point lies |enter| + evadeMargin along the direction, so enter 2
                    // with margin 1 gives a point 3 units out. Rays that miss the box are dropped,
                    // and the nearest point is tried first.
                    return new { Intersects = intersects, Point = pos + m.direction * (Mathf.Abs(enter) + evadeMargin) };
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
                    // Under 0.02 squared distance (about 0.14 units), the suggestion counts as no
                    // move. The routine waits a frame and tries the next candidate; once all
                    // candidates fail, the while loop recomputes from the current position.
                    if (Vector3.SqrMagnitude(dept - pos) < 0.02f)
                    {
                        yield return null;
                    }
                    else
                    {
                        unit.Agent.speed = speed;
                        unit.Agent.acceleration = accel;
                        unit.Agent.destination = dept;
                        searching = false;
                        break;
                    }
                }
            }
        }

        private readonly List<(Vector3 beg, Vector3 end)> debugEvadeDirections = new List<(Vector3 beg, Vector3 end)>();
        private Vector3 debugDestination;

        private void OnDrawGizmosSelected()
        {
            Gizmos.color = Color.red;
            Gizmos.DrawWireCube(damageBounds.center, damageBounds.size);
            Gizmos.DrawWireSphere(debugDestination, 0.1f);
            Gizmos.color = Color.blue;
            foreach (var (beg, end) in debugEvadeDirections)
            {
                Gizmos.DrawLine(beg, end);
            }
        }
    }
}
