/*
 * Finds enemies for a parent Troop every TroopDetectInterval seconds, from Awake until it is
 * stopped or restarted by ForceDetect. Each pass scans every other troop's units and the special
 * heroes held by TroopUnitMgr. It skips any unit in the same team, or in the same group when no
 * team is found. It records both the closest enemy anywhere and the closest one inside the radar
 * shape tested by WithinRadarRange. The radar size comes from per-troop properties, falling back
 * to DetectDistance, which a player troop can take from TroopUnitPreferences, or to the troop's
 * hold radius if that is larger. Once the troop is within DestinationDistance of its destination,
 * the pass also refills ListNearestTarget from a cylinder query.
 */
using System.Collections;
using UnityEngine;

namespace Mivador.Unit
{
    public class TroopRadar : MonoBehaviour
    {
        [Header("探测频率，单位秒")]
        public float TroopDetectInterval = 1;
        [Header("探测距离,单位米")]
        public float TroopDetectDistance = 12;
        /// <summary>
        /// Radius used for player troops when the preferences hold a radar range for the troop
        /// type; it is taken from that range's y value.
        /// </summary>
        private float _playerDetectDistance = 1;
        [Header("探测高度,单位米")]
        public Vector2 TroopDetectHeight = new Vector2(-20, 20);
        [SerializeField]
        protected bool EnableDebugging = false;
        [Header("部队行进到距离目标地点 X 米范围内， 目标地点为中心， 部队雷达范围内的敌人也会纳入目标列表中。")]
        public float DestinationDistance = 20;
        public TroopUnit.TroopUnitTypeEnum DetectUnitType = TroopUnit.TroopUnitTypeEnum.UNITS;
        private TroopUnitPreferences Preference;
        private bool usePlayerDetectDistance = false;
        /// <summary>
        /// The troop type the player distance was last looked up for; CoDetect repeats the lookup
        /// when the troop's type changes.
        /// </summary>
        private HeroKeys.HeroType _lastTroopType;
        /// <summary>
        /// Sphere tests a ring: distance between d.x and d.y. Other types test a square ring (x and
        /// z each within d.y, and at least one of them d.x or more) and the signed height within
        /// [h.x, h.y]; e.g. d=(0,12) and h=(-20,20) accept a unit 5 m east and 3 m above.
        /// </summary>
        private bool WithinRadarRange(Transform tu ,TroopUnitMgr.DetectTypeEnum t  , Vector2 d , Vector2 h)
        {
            
            if (t == TroopUnitMgr.DetectTypeEnum.Sphere)
            {
                var tPosition = tu.position - transform.position;
                var distanceSqr = tPosition.sqrMagnitude;
                return distanceSqr <= (d.y * d.y) && distanceSqr >= (d.x * d.x);
            }
            else
            {
                var temX =  Mathf.Abs( transform.position.x - tu.position.x);
                var temY = tu.position.y - transform.position.y;
                var temZ = Mathf.Abs( transform.position.z - tu.position.z);
                var fX = temX <= d.y && temZ <= d.y;
                var fZ = temX >= d.x || temZ >= d.x;
                var fY = temY >= h.x && temY <= h.y;
                return fX && fZ && fY;
            }
        }

        private Troop _troop;

        public void UpdatePlayerDetectDistance()
        {
            if (null != Preference && _troop != null)
            {
                // Recorded before the lookup, so a type with no preference entry is not looked up
                // again on every pass.
                _lastTroopType = _troop.TroopUnitType;
                Vector2 temp;
                // When no range exists for the type, the earlier usePlayerDetectDistance and
                // distance are kept.
                if (Preference.TryGetPlayerRadarRange(_lastTroopType, out temp))
                {
                    usePlayerDetectDistance = true;
                    _playerDetectDistance = temp.y;
                }
            }
            else
            {
                usePlayerDetectDistance = false;
            }
        }
        
        public float DetectDistance
        {
            get {
                // Only player troops use the preference distance; e.g. a player troop with a
                // preferred range of (0, 30) reports 30, and any other troop reports its
                // TroopDetectDistance.
                if (usePlayerDetectDistance && _troop != null && _troop.IsPlayerTroop)
                {
                    return _playerDetectDistance;
                }
                return this.TroopDetectDistance;
            }
        }


        void Awake()
        {
            _troop = GetComponentInParent<Troop>();
            
            if (Preference == null)
            {
                // Falls back to the shared default TroopUnitPreferences when none is assigned.
                Preference = MapEditPreferencesBase<TroopUnitPreferences>.DefaultPreference;
            }

            UpdatePlayerDetectDistance();

            StartCoroutine(CoDetect());
        }
        
        public void ForceDetect()
        {
            StopAllCoroutines();
            _troop.ListNearestTarget.Clear();
            StartCoroutine(CoDetect());
        }

        private float GetRadarRange()
        {
            // The radar never shrinks below the troop's hold radius: with a 12 m detect distance
            // and a 30 m hold radius it reaches 30 m.
            return Mathf.Max(DetectDistance, _troop.HoldRadius);
        }

        IEnumerator CoDetect()
        {
            if (_troop == null) yield break;

            while (true)
            {
                if (_troop != null && _troop.TroopUnitType != _lastTroopType)
                {
                    UpdatePlayerDetectDistance();
                }

                if (EnableDebugging)
                {
                    Debug.Log("Enter Debuging");
                }
                float distanceSqr = Mathf.Infinity;
                float distanceCustomRangeSqr = Mathf.Infinity;
                TroopUnit detectedUnit = null;
                

                bool customData = _troop.Property<bool>("RadarCustomData", false);
                // Troop properties may override the radar shape for one troop; the default range
                // (0, radar range) has no inner gap, so any unit from the troop's own position out
                // to the radius qualifies.
                TroopUnitMgr.DetectTypeEnum detectTypeEnum = _troop.Property<TroopUnitMgr.DetectTypeEnum>("RadarDetectTypeEnum",TroopUnitMgr.DetectTypeEnum.Cylinder);
                Vector2 detectRange = _troop.Property<Vector2>("RadarDetectRange",new Vector2(0,GetRadarRange()));
                Vector2 detectHeight = _troop.Property<Vector2>("RadarDetectHeight",TroopDetectHeight);

                // When the team lookup yields a group list, every group in the team counts as
                // friendly; otherwise only the troop's own group does.
                var groupIDsInTeam = TroopTeamMgr.GetAllGroupsInTeam(TroopTeamMgr.GetTeamByGroupID(_troop.GroupID));

                // Reset before the scan so that a pass with no enemies leaves it null.
                _troop.NearestTargetRegardlessRadarRange = null;
                foreach (var tp in TroopMgr.shared.AllTroops)
                {
		            if(groupIDsInTeam != null)
		            {
                        if (tp == _troop || groupIDsInTeam.Contains(tp.GroupID)) continue;
		            }
		            else
		            {
                        if (tp == _troop) continue;
                        if (tp.GroupID == _troop.GroupID) continue;
		            }

                    foreach (var tu in tp.Units)
                    {
                        if (!tu.IsUnitAlive || !tu.CanBeDetected) continue;
                        
                        // Each unit feeds two minimums: the nearest with no range check, and the
                        // nearest that also passes WithinRadarRange; with <= the later unit wins a
                        // tie.
                        var temperDistanceSqr = (tu.transform.position - _troop.transform.position).sqrMagnitude;
                        if(temperDistanceSqr <= distanceCustomRangeSqr)
                        {
                            distanceCustomRangeSqr = temperDistanceSqr;
                            _troop.NearestTargetRegardlessRadarRange = tu;
                        }
                        if (WithinRadarRange(tu.transform,detectTypeEnum,detectRange, detectHeight) && temperDistanceSqr <= distanceSqr)
                        {
                            distanceSqr = temperDistanceSqr;
                            detectedUnit = tu;
                        }
                    }
                }

                // Special heroes are checked one by one rather than through a troop, with the same
                // team rule and the same two minimums.
                foreach (var tp in TroopUnitMgr.shared.HashSpecialHero)
                {
                    if (tp.IsUnitAlive &&  tp.CanBeDetected)
                    {
                        if (groupIDsInTeam != null)
                        {
                            if (groupIDsInTeam.Contains(tp.GroupID))
                            {
                                continue;
                            }
                        }
                        else
                        {
                            if (tp.GroupID == _troop.GroupID) continue;
                        }

                        var temperDistanceSqr = (tp.transform.position - _troop.transform.position).sqrMagnitude;
                        if (temperDistanceSqr <= distanceCustomRangeSqr)
                        {
                            distanceCustomRangeSqr = temperDistanceSqr;
                            _troop.NearestTargetRegardlessRadarRange = tp;
                        }
                        if (WithinRadarRange(tp.transform, detectTypeEnum, detectRange, detectHeight) && temperDistanceSqr <= distanceSqr)
                        {
                            distanceSqr = temperDistanceSqr;
                            detectedUnit = tp;
                        }
                    }
                }

                // NearestTarget is null when nothing lies inside the radar, even if
                // NearestTargetRegardlessRadarRange found an enemy farther away.
                _troop.NearestTarget = detectedUnit;
                if (null == _troop.NearestTarget || !_troop.NearestTarget.IsUnitAlive)
                {
                    _troop.NearestTarget = null;
                }

                if (_troop.Units.Count > 0)
                {
                    //如果部队运动到目标地点附近后，可以使用此雷达， 超出这个范围将遵循部队指令直到处于这个范围内。
                    if ((_troop.transform.position - _troop.Destination).magnitude <= this.DestinationDistance)
                    {
                        // Outside DestinationDistance the list is neither cleared nor refilled, so
                        // it keeps the result of the last pass made near the destination.
                        _troop.ListNearestTarget.Clear();
                        var tuPos = _troop.Destination;
                        // A disabled troop queries around its own position instead of its
                        // destination.
                        if (!_troop.TroopEnabled)
                        {
                            tuPos = _troop.transform.position;
                        }

                        // The query uses GetRadarRange and the inspector TroopDetectHeight, not
                        // the per-troop radar properties, and needs the troop's first unit, which
                        // the Units check above ensures.
                        var detedtedUnits = TroopUnitMgr.shared.NearestUnits(tuPos,GetRadarRange(), TroopDetectHeight, false, TroopUnitMgr.DetectTypeEnum.Cylinder, DetectUnitType, _troop.Units[0]);
                        
                        if (detedtedUnits != null)
                        {
                            var isUnderInDetect = false;
                            foreach (TroopUnit tu in detedtedUnits)
                            {
                                var temY = tu.transform.position.y-this.transform.position.y;
                                if (temY <= TroopDetectHeight.y && temY >= TroopDetectHeight.x)
                                {
                                    isUnderInDetect = true;
                                    break;
                                }
                            }

                            // Out-of-band units are removed only when at least one result lies
                            // within the height band measured from this object; otherwise every
                            // result is added.
                            if (isUnderInDetect)
                            {
                                for (var i = detedtedUnits.Count - 1; i >= 0; i--)
                                {
                                    var temY = detedtedUnits[i].transform.position.y - this.transform.position.y;
                                    if (!(temY <= TroopDetectHeight.y && temY >= TroopDetectHeight.x))
                                    {
                                        detedtedUnits.RemoveAt(i);
                                    }
                                }
                            }
                            _troop.ListNearestTarget.AddRange(detedtedUnits);
                        }

                    }
                }

                yield return new WaitForSeconds(TroopDetectInterval);
            }
        }
    }
}
