/*
 * Sends its parent Troop after enemies every TroopDetectInterval seconds, from Start until
 * ForceDetect restarts it. Each pass finds the closest live, detectable unit of any other group
 * and makes it NearestTarget. It then sets the troop's destination to that unit, or to its carrier
 * platform when the unit rides one. A non-empty PlayerProtectionTargetList overrides this with its
 * closest entry. Destinations are set directly on every pass, and ListNearestTarget is never
 * filled; ForceDetect only clears it.
 */
using System.Collections;
using UnityEngine;

namespace Mivador.Unit
{
    public class TroopRadar_RangeEnemy : MonoBehaviour
    {
        [Header("探测频率，单位秒")]
        public float TroopDetectInterval = 1;
        [Header("探测距离,单位米")]
        public float TroopDetectDistance = 12;
        [Header("探测高度,单位米")]
        public float TroopDetectHeight = 20;
        public TroopUnit.TroopUnitTypeEnum DetectUnitType = TroopUnit.TroopUnitTypeEnum.UNITS;

        private Troop _troop;

        void Start()
        {
            _troop = GetComponentInParent<Troop>();
            StartCoroutine(CoDetect());
        }

        public void ForceDetect()
        {
            StopAllCoroutines();
            _troop.ListNearestTarget.Clear();
            StartCoroutine(CoDetect());
        }

        IEnumerator CoDetect()
        {
            // Without a parent Troop the coroutine ends at once and no detection runs.
            if (_troop == null) yield break;

            while (true)
            {
                float distanceSqr = Mathf.Infinity;
                var detectedUnitGlobal = (TroopUnit)null;
                foreach (var tp in TroopMgr.shared.AllTroops)
                {
                    if (tp == _troop) continue;
                    if (tp.GroupID == _troop.GroupID) continue;

                    foreach (var tu in tp.Units)
                    {
                        if (!tu.IsUnitAlive || !tu.CanBeDetected) continue;

                        // Distances use each unit's transform position, squared; with <= the later
                        // of two equally near units wins.
                        var temperDistanceSqr = (tu.transform.position - _troop.transform.position).sqrMagnitude;

                        if (temperDistanceSqr <= distanceSqr)
                        {
                            distanceSqr = temperDistanceSqr;
                            detectedUnitGlobal = tu;
                        }
                    }
                }

                TroopUnit detectedUnitPlayerProtectionTargetList = null;
                {
                    // The enemy is assigned first; a protection target chosen below replaces it.
                    _troop.NearestTarget = detectedUnitGlobal;
                    if (null == _troop.NearestTarget || !_troop.NearestTarget.IsUnitAlive)
                    {
                        _troop.NearestTarget = null;
                    }

                    var pptl = CurrentBaseT<PlayerProtectionTargetList>.current;
                    if (pptl != null && pptl.ListTargets.Count > 0)
                    {
                        distanceSqr = Mathf.Infinity;
                        for (var i = pptl.ListTargets.Count - 1; i >= 0; i--)
                        {
                            // Protection targets are measured from this object rather than from
                            // the troop; with a strict <, the first one met in the backward walk,
                            // the highest index, wins a tie.
                            var temperDistanceSqr = (this.transform.position - pptl.ListTargets[i].AgentPosition).sqrMagnitude;
                            if (temperDistanceSqr < distanceSqr)
                            {
                                distanceSqr = temperDistanceSqr;
                                detectedUnitPlayerProtectionTargetList = pptl.ListTargets[i];
                            }
                        }
                        if (detectedUnitPlayerProtectionTargetList != null)
                        {
                            var destinationPP = detectedUnitPlayerProtectionTargetList.AgentPosition;
                            // The destination is reset on every pass, whether or not the troop is
                            // already moving.
                            _troop.SetDestination(destinationPP, false, true);
                            _troop.NearestTarget = detectedUnitPlayerProtectionTargetList;
                        }
                    }
                    else if (_troop.NearestTarget != null && _troop.Units.Count > 0)
                    {
                        // dest starts at zero, but both branches below assign it.
                        var dest = Vector3.zero;
                        if (_troop.NearestTarget.ParentTroop != null && _troop.NearestTarget.ParentTroop.CarrierPlatform != null)
                        {
                            dest = _troop.NearestTarget.ParentTroop.CarrierPlatform.AgentPosition;
                        }
                        else
                        {
                            dest = _troop.NearestTarget.transform.position;
                        }
                        _troop.SetDestination(dest, false, true);
                    }
                }



                // The wait is read on each pass, so a change to TroopDetectInterval takes effect
                // from the next pass.
                yield return new WaitForSeconds(TroopDetectInterval);
            }
        }
    }
}
