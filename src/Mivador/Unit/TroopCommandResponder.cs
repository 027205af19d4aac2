/*
 * Moves a troop toward enemies and keeps its list of in-range targets, using two coroutines
 * started by Start or ForceDetect. Both wait until the parent Troop is initialised. Every
 * TroopDetectInterval seconds the detection coroutine finds the closest live, detectable unit of
 * any other group. When chasing is enabled it sends the troop at a protection target or at that
 * enemy with a MOVEATTACK command, and when the troop detects enemies it refills ListNearestTarget
 * from TroopUnitMgr. The other coroutine runs every frame and halts the navigation agent during a
 * MOVEATTACK while that list holds anything, so the troop stops to fight and moves again once the
 * list is empty.
 */
using System.Collections;
using UnityEngine;

namespace Mivador.Unit
{
    [System.Obsolete("this class is used for playmaker. now that we use bolt instead, this class might be removed in future without notice")]
    public class TroopCommandResponder : MonoBehaviour
    {
        private Troop _troop;

        [Header("部队自动走向最近的敌人，即使在探测范围之外")]
        public bool MoveToNearestEnemy = true;
        [Header("探测频率，单位秒")]
        public float TroopDetectInterval = 1;
        [Header("探测距离,单位米")]
        public float TroopDetectDistance = 12;
        [Header("探测高度,单位米")]
        public float TroopDetectHeight = 20;
        public TroopUnit.TroopUnitTypeEnum DetectUnitType = TroopUnit.TroopUnitTypeEnum.UNITS;

        // Start is called before the first frame update
        void Start()
        {
            // The Troop is looked up on this object or its parents; if none is found, both
            // coroutines end at once.
            _troop = GetComponentInParent<Troop>();

            if (MoveToNearestEnemy)
            {
                // The flag is stored on the troop as a property because CoDetect reads it back
                // from there on each pass and overwrites this field.
                _troop.AddProperty(Troop.MOVE_TO_NEAREST_ENEMY);
            }
            ForceDetect();
        }

        public void ForceDetect()
        {
            // Stopping first keeps only one copy of each coroutine alive, and clearing drops the
            // previous targets until the next scan refills the list.
            StopAllCoroutines();
            _troop.ListNearestTarget.Clear();
            StartCoroutine(CoDetect());
            StartCoroutine(CoMoveAttack());
        }

        IEnumerator CoMoveAttack()
        {
            if (_troop == null) yield break;
            while (!_troop.IsInit) yield return null;
            while (true)
            {
                if (_troop.TroopCommand.Command == TroopCommandEnum.MOVEATTACK && _troop.Agent != null && _troop.Agent.enabled)
                {
		            // The agent stays stopped while any target is in range and is released in the
		            // first frame after the list is emptied.
		            _troop.Agent.isStopped = _troop.ListNearestTarget.Count > 0;
                }
                yield return null;
            }
        }

        IEnumerator CoDetect()
        {
            if (_troop == null) yield break;
            while (!_troop.IsInit) yield return null;
            while (true)
            {
                // Reading the troop property on each pass lets other code turn chasing on or off
                // at run time; the inspector value only seeds it in Start.
                MoveToNearestEnemy = _troop.ContainsProperty(Troop.MOVE_TO_NEAREST_ENEMY);
                float distanceSqr = Mathf.Infinity;
                var detedtedUnitGlobal = (TroopUnit)null;
                foreach (var tp in TroopMgr.shared.AllTroops)
                {
                    if (tp == _troop) continue;
                    if (tp.GroupID == _troop.GroupID) continue;

                    foreach (var tu in tp.Units)
                    {
                        if (!tu.IsUnitAlive || !tu.CanBeDetected) continue;

                        // Squared distances order units the same as real ones without a square
                        // root; with <= the unit met later wins a tie.
                        var temperDistanceSqr = (tu.AgentPosition - _troop.transform.position).sqrMagnitude;

                        if (temperDistanceSqr <= distanceSqr)
                        {
                            distanceSqr = temperDistanceSqr;
                            detedtedUnitGlobal = tu;
                        }
                    }
                }

                TroopUnit detectedUnitPlayerProtectionTargetList = null;
                if (MoveToNearestEnemy)
                {
                    // The global nearest enemy is set first; a protection target found below
                    // replaces it.
                    _troop.NearestTarget = detedtedUnitGlobal;
                    if (null == _troop.NearestTarget || !_troop.NearestTarget.IsUnitAlive)
                    {
                        _troop.NearestTarget = null;
                    }

                    // Protection targets take priority: when the list is non-empty the troop heads
                    // for the closest one, measured from this object, and does not chase the enemy
                    // on that pass.
                    var pptl = CurrentBaseT<PlayerProtectionTargetList>.current;
                    if (pptl != null && pptl.ListTargets.Count > 0)
                    {
                        distanceSqr = Mathf.Infinity;
                        for (var i = pptl.ListTargets.Count - 1; i >= 0; i--)
                        {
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
                            SetTroopDestination(destinationPP);
                            _troop.NearestTarget = detectedUnitPlayerProtectionTargetList;
                        }
                    }
                    else if (_troop.NearestTarget != null && _troop.Units.Count > 0)
                    {
                        // A target whose troop rides a carrier platform is chased at the
                        // platform's agent position instead.
                        if (_troop.NearestTarget.ParentTroop != null && _troop.NearestTarget.ParentTroop.CarrierPlatform != null)
                        {
                            SetTroopDestination(_troop.NearestTarget.ParentTroop.CarrierPlatform.AgentPosition);
                        }
                        else
                        {
                            SetTroopDestination(_troop.NearestTarget.transform.position);
                        }
                    }
                }

                if (_troop.TroopDetectEnemies && _troop.Units.Count > 0)
                {
                    _troop.ListNearestTarget.Clear();
                    var tuPos = _troop.transform.position;

                    // In GUARD the radius comes from the troop property "GUARDL" and defaults to
                    // TroopDetectDistance; e.g. with "GUARDL" set to 25, a guarding troop scans 25
                    // m while any other command scans 12 m.
                    float addOnAttackL = TroopCommandEnum.GUARD == _troop.TroopCommand.Command ? _troop.Property<float>(TroopCommandEnum.GUARD.ToString() + "L",TroopDetectDistance) : TroopDetectDistance;

                    // The troop's first unit is passed to the query, so this block needs the unit
                    // count check above.
                    var detedtedUnitTroopUnitMgr = TroopUnitMgr.shared.NearestUnits(tuPos, addOnAttackL, new Vector2(-TroopDetectHeight, TroopDetectHeight), false, TroopUnitMgr.DetectTypeEnum.Cylinder, DetectUnitType , _troop.Units[0], -1, TroopUnitMgr.SortTypeEnum.PART);
                    
                    if (detedtedUnitTroopUnitMgr != null)
                    {
                        var isUnderInDetect = false;
                        foreach (TroopUnit tu in detedtedUnitTroopUnitMgr)
                        {
                            if (Mathf.Abs( tu.transform.position.y - transform.position.y ) <= TroopDetectHeight )
                            {
                                isUnderInDetect = true;
                                break;
                            }
                        }

                        // The filter runs only when at least one result lies within
                        // TroopDetectHeight vertically; if none does, the whole list is added
                        // unchanged, carried units included.
                        if (isUnderInDetect)
                        {
                            // Walking backwards keeps the remaining indices valid as RemoveAt
                            // shifts items; units riding a carrier platform are dropped first,
                            // then any unit beyond the height limit.
                            for (var i = detedtedUnitTroopUnitMgr.Count - 1; i >= 0; i--)
                            {
                                var tu1 = detedtedUnitTroopUnitMgr[i];
                                if (tu1 != null && tu1.ParentTroop != null && tu1.ParentTroop.CarrierPlatform != null)
                                {
                                    detedtedUnitTroopUnitMgr.RemoveAt(i);
                                    continue;
                                }
                                if (Mathf.Abs( detedtedUnitTroopUnitMgr[i].transform.position.y - transform.position.y ) > TroopDetectHeight)
                                {
                                    detedtedUnitTroopUnitMgr.RemoveAt(i);
                                }
                            }
                        }

                        _troop.ListNearestTarget.AddRange(detedtedUnitTroopUnitMgr);
                    }
                }
                yield return new WaitForSeconds(TroopDetectInterval);
            }
        }

        protected void SetTroopDestination(Vector3 destination)
        {
            // While the troop is moving, new destinations are ignored, so a chase or protection
            // move is only issued once the troop has stopped.
            if (_troop.IsTroopMoving)
            {
                return;
            }
            _troop.ExecuteCommand(TroopCommandEnum.MOVEATTACK, destination, null, true, true);
        }
    }
}
