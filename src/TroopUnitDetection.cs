/*
 * Picks a target for one unit of a troop and drives its approach, facing and attack cycle.
 * OnTriggerEnter chooses the nearest living non-ally that lies within MaxDistanceFromTroop of the
 * troop's centre as the seek target and paths toward it. Update drops that target when it dies or
 * leaves the leash, promotes it to the attack target once within AttackRange, and turns an idle
 * unit to face it. CoUpdate performs the timed lunge, damage and step back, while CoUpdate2
 * toggles the trigger collider so units already inside it are reported again.
 */
using Mivador;
using Mivador.Unit;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.AI;

public class TroopUnitDetection : MonoBehaviour
{
    UnitPathFinding _pathFinding;
    ItemInfo _uc;
    Troop _troop;
    Collider _col;
    TroopUnit _tu;
    GameObject _targetSeeking;
    GameObject _targetAttack;
    NavMeshAgent _agent;
    bool _init;
    /// <summary>
    /// Leash radius measured from the troop's transform, not the unit: targets farther than this
    /// from the troop are never chosen and are dropped once they move out.
    /// </summary>
    public float MaxDistanceFromTroop = 2f;
    /// <summary>
    /// Distance from the unit's ItemInfo transform below which a target is attacked instead of
    /// chased; the comparison is strict less-than.
    /// </summary>
    public float AttackRange = 0.2f;

    /// <summary>
    /// Clears only the seek target; switching the collider off and on lets overlapping units enter
    /// the trigger again so a new one can be picked.
    /// </summary>
    public void Reset()
    {
        _targetSeeking = null;
        _col.enabled = false;
        _col.enabled = true;
    }

    /// <summary>
    /// Components are found through the parent ItemInfo. OnEnable is called by hand because Unity
    /// runs OnEnable before Start, while _tu was still null; the coroutines start here only if
    /// _tu.Init is already true.
    /// </summary>
    private void Start()
    {
        _uc = GetComponentInParent<ItemInfo>();
        _pathFinding = _uc.GetComponent<UnitPathFinding>();
        _agent = _pathFinding.GetComponent<NavMeshAgent>();
        _troop = GetComponentInParent<Troop>();
        _col = GetComponent<Collider>();
        _tu = _uc.GetComponent<TroopUnit>();
        _init = true;
        OnEnable();
        _col.enabled = false;
        _col.enabled = true;
    }

    /// <summary>
    /// The troop-offset route goes through the TroopUnit and is used when returning to the troop;
    /// the direct route sends the agent to an exact point near a target.
    /// </summary>
    void SetDestination(Vector3 pos, bool useTroopOffset)
    {
        if (useTroopOffset)
            _tu.SetDestination(pos, true, true, false);
        else
            _pathFinding.SetDestination(pos);
    }

    private void Update()
    {
        if (!_tu.Init) return;

        // Facing runs only while the agent has no path. Priority: the seek target, else the
        // nearest troop TroopMgr finds within 6, else the own troop's rotation.
        if (!_agent.hasPath)
        {
            Quaternion rot = Quaternion.identity;
            Transform target = null;
            if (_targetSeeking == null)
            {
                Troop closestTroop = TroopMgr.shared.NearestTroop(_troop, 6f, false);
                if (closestTroop == null)
                {
                    rot = _troop.transform.rotation;
                } else
                {
                    target = closestTroop.transform;
                }
            } else
            {
                target = _targetSeeking.transform;
            }
            if (target != null)
            {
                // A zero-length look vector cannot form a rotation, so a target at the unit's
                // exact position falls back to the troop's heading; y is zeroed so the unit turns
                // only around its up axis.
                if ((target.position - _tu.transform.position).magnitude > 0)
                {
                    Vector3 dir = target.position - _tu.transform.position;
                    dir.y = 0;
                    rot = Quaternion.LookRotation(dir, _tu.transform.up);
                } else
                {
                    rot = _troop.transform.rotation;
                } 
            }

            // A Lerp factor of deltaTime*2 eases toward the goal over several frames rather than
            // snapping; agents with zero angular speed are never turned.
            if (_agent.angularSpeed > 0)
                _tu.transform.rotation = Quaternion.Lerp(_tu.transform.rotation, rot, Time.deltaTime * 2);
        }

        if (_targetSeeking == null)
            return;

        // Clearing both fields here is what lets CoUpdate abandon a swing, since it re-checks
        // _targetAttack after each wait.
        if (!TargetAlive(_targetSeeking))
        {
            _targetSeeking = null;
            _targetAttack = null;
            return;
        }
        if (!MatchTargetDistance(_targetSeeking))
        {
            _targetSeeking = null;
            _targetAttack = null;
            return;
        }

        // In range, the path is cleared so the agent stops and CoUpdate takes over; if the target
        // leaves range, _targetAttack is cleared again on a later frame.
        if (TargetWithinAttackRange(_targetSeeking))
        {
            _targetAttack = _targetSeeking;
            _pathFinding.ResetPath();
            return;
        }
        _targetAttack = null;
    }

    private void OnEnable()
    {
        if (_tu != null && _tu.Init)
        {
            StartCoroutine(CoUpdate());
            StartCoroutine(CoUpdate2());
        }
    }

    /// <summary>
    /// Waits one frame at a time until both unit and troop are initialised, then every 0.5 s
    /// triggers a rescan by toggling the collider while no target is held. The loop never exits, so
    /// it runs until the component is disabled.
    /// </summary>
    IEnumerator CoUpdate2()
    {
        while (true)
        {
            if (!_tu.Init || !_tu.ParentTroop.IsInit)
            {
                yield return null;
                continue;
            }

            yield return new WaitForSeconds(0.5f);
            if (_targetSeeking == null)
            {
                _col.enabled = false;
                _col.enabled = true;
            }

        }   
    }

    IEnumerator CoUpdate()
    {
        while (!_tu.Init || !_tu.ParentTroop.IsInit)
        {
            yield return null;
        }

        yield return new WaitForSeconds(0.1f);

        // Each pass either performs one full attack or, without an attack target in range, adjusts
        // the approach and sleeps 0.1 s.
        while (true)
        {
            Animator anim = _tu.GetComponent<Animator>();
            // Bit 0x400 of UnitCurActionID is set only while a swing is under way, and cleared at
            // the start of every pass and after the step back.
            _uc.UnitCurActionID &= ~0x400UL;
            if (_targetAttack != null && TargetWithinAttackRange(_targetAttack))
            {
                // A random 0.5 to 0.8 s delay precedes the swing; the int overload of Random.Range
                // excludes its maximum, so AttackIndex is 1, 2 or 3.
                yield return new WaitForSeconds(UnityEngine.Random.Range(0.5f,0.8f));
                anim.SetTrigger("Attack");
                anim.SetInteger("AttackIndex", UnityEngine.Random.Range(1, 4));
                _uc.UnitCurActionID |= 0x400;
                // Update may have dropped the target during the wait; continue restarts the pass,
                // whose first step clears the 0x400 bit again.
                if (_targetAttack == null)
                    continue;

                float timer = 0;
                while (timer < 0.15f)
                {
                    timer += Time.deltaTime;
                    yield return null;
                }

                if (_targetAttack == null)
                    continue;

                // The direction is fixed when the lunge begins. From 0.15 s to 0.3 s the agent
                // moves at 4 units per second, about 0.6 units in total, then holds until 0.733 s
                // before damage is applied.
                Vector3 dir = _targetAttack.transform.position - _agent.transform.position;
                dir = dir.normalized;
                Vector3 lastPos = _agent.transform.position;
                while(timer < 0.3f)
                {
                    timer += Time.deltaTime;
                    _agent.Move(dir * 4f * Time.deltaTime);
                    yield return null;
                }

                while (timer < 0.733f)
                {
                    timer += Time.deltaTime;
                    
                    yield return null;
                }

                timer = 0;

                if (_targetAttack != null)
                {
                    // Damage is dealt only if the target was not dropped during the swing.
                    _targetAttack.GetComponentInChildren<TroopUnit>().TakeDamage(_tu.DefaultDamage, null, DamageTypeEnum.NONE);
                }
                
                // The step back warps the agent from where the lunge ended to lastPos at 2.171676
                // units per second. Example: a 0.6 unit lunge gives a duration of about 0.276 s.
                float ditstance = (_agent.transform.position - lastPos).magnitude;
                Vector3 startPos = _agent.transform.position;
                _pathFinding.UpdateVelocity = false;
                _targetAttack = null;
                // Both targets are cleared after every swing, so the next attack needs a fresh
                // pick from OnTriggerEnter, which the collider toggle below provokes.
                _targetSeeking = null;
                if (ditstance > 0)
                {
                    anim.SetFloat("Velocity", -2.171676f);
                    float duration = ditstance / 2.171676f;
                    while (timer < duration)
                    {
                        timer += Time.deltaTime;
                        _agent.Warp(Vector3.Lerp(startPos, lastPos, timer / duration));
                        yield return null;
                    }
                    
                }
                anim.SetFloat("Velocity", 0f);
                _pathFinding.UpdateVelocity = true;
                _col.enabled = false;
                _col.enabled = true;
                _uc.UnitCurActionID &= ~0x400UL;

            }
            else
            {
                // AttackIndex is held at -1 whenever no swing is running.
                anim.SetInteger("AttackIndex", -1);
                // A target outside the leash, or no target, fails this test; an existing target is
                // dropped and the unit is sent back toward the troop's position.
                if (!MatchTargetDistance(_targetSeeking))
                {
                    if (_targetSeeking != null)
                    {
                        SetDestination(_troop.transform.position, true);
                    }
                    _targetSeeking = null;
                }

                if (MatchTargetDistance(_targetSeeking) && !TargetWithinAttackRange(_targetSeeking))
                {
                    // The goal stops 0.9 times AttackRange short of the target, on the side facing
                    // the unit, so arrival lands inside the strict range check. Example:
                    // AttackRange 0.2 gives a point 0.18 from the target.
                    Vector3 dir = _agent.transform.position - _targetSeeking.transform.position;
                    Vector3 targetPos = _targetSeeking.transform.position + dir.normalized * AttackRange * 0.9f;
                    SetDestination(targetPos, false);

                }
                    

                yield return new WaitForSeconds(0.1f);
            }
        }
    }

    /// <summary>
    /// Only an exact GroupID match counts as an ally; teams are not consulted, and a missing target
    /// or ItemInfo counts as a non-ally.
    /// </summary>
    bool IsAlly(GameObject target)
    {
        if (target == null || _uc == null)
            return false;

        ItemInfo t = target.GetComponentInChildren<ItemInfo>();
        if (t == null) return false;

        return t.GroupID == _uc.GroupID;
    }

    /// <summary>
    /// A target without an IUnitHealth in itself or its children is treated as dead and is never
    /// selected.
    /// </summary>
    bool TargetAlive(GameObject target)
    {
        if (target == null) return false;
        IUnitHealth health = target.GetComponentInChildren<IUnitHealth>();
        if (health != null && health.IsUnitAlive) return true;
        return false;
    }

    bool TargetWithinAttackRange(GameObject target)
    {
        if (target == null) return false;
        float dist = (target.transform.position - _uc.transform.position).magnitude;
        if (dist < AttackRange)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// The result depends only on the target's distance from the troop's transform, which keeps
    /// units from chasing far from their formation.
    /// </summary>
    bool MatchTargetDistance(GameObject target)
    {
        if (target == null) return false;
        float distFromUnit = (target.transform.position - _uc.transform.position).magnitude;
        float distFromTroop = (target.transform.position - _troop.transform.position).magnitude;
        if (distFromTroop < this.MaxDistanceFromTroop)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Events are ignored until Start and troop setup finish. A new candidate replaces the current
    /// target only if it is closer to this unit or the current one is dead, and a destination is
    /// set only when the target changed and is not already within range.
    /// </summary>
    private void OnTriggerEnter(Collider other)
    {
        if (_tu == null)
            return;
        if (!_init || !_tu.ParentTroop.IsInit)
            return;
        TroopUnit unitTemp = other.GetComponentInParent<TroopUnit>();
        if (unitTemp == null)
            return;
        if (IsAlly(unitTemp.gameObject))
            return;
        if (!TargetAlive(unitTemp.gameObject))
            return;
        if (!MatchTargetDistance(unitTemp.gameObject))
            return;
        bool updateDest = false;
        if (_targetSeeking == null)
        {
            _targetSeeking = unitTemp.gameObject;
            updateDest = true;
        }else
        {
            float curDist = (_targetSeeking.transform.position - _uc.transform.position).magnitude;
            if ((unitTemp.transform.position - _uc.transform.position).magnitude < curDist || !TargetAlive(_targetSeeking))
            {
                _targetSeeking = unitTemp.gameObject;
                updateDest = true;
            }
        }

        if (updateDest && !TargetWithinAttackRange(_targetSeeking))
        {
            SetDestination(_targetSeeking.transform.position, false);
        }
    }
}
