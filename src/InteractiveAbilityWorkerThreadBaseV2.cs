/*
 * Per-unit worker that walks one TroopUnit to free interaction points of an InteractiveObjBaseV2.
 * Awake caches the unit, its battle component, the parent troop's InteractiveAbilityTroopBaseV2
 * and the Animator, so the parent troop component must already exist. StartWorker pauses battle
 * and runs CoTakeEffect. That coroutine repeatedly claims the object's first free position, walks
 * to it, waits a second on arrival and then destroys the position's parent object. A second
 * coroutine restarts the work if the claimed position vanishes. When disabled, the worker resumes
 * battle, returns any held position to the free list and sends the unit to the grid-snapped troop
 * destination.
 */
using Mivador;
using Mivador.Unit;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// <b> 将TroopUnit对象进es实例化，具体实现interactive动作 </b>
/// </summary>
/// <remarks>
/// <para>1. 大兵 <see cref="Mivador.Unit.TroopUnit"/> 对象  </para>
/// <para> 2. 继承 <see cref="InteractiveAbilityBaseV2"/> <see cref="InteractiveObjBaseV2"/>   </para>
/// <para>  -----> 3.<b> 将 Troop 对象转变为支持互动的对象 . 并较<see cref="InteractiveAbilityTroopBaseV2"/>具体实现</b></para>
/// </remarks>  
public class InteractiveAbilityWorkerThreadBaseV2 : MonoBehaviour
{
    public InteractiveAbilityTroopBaseV2 _parentTroop;
    public TroopUnit _tu;
    public TroopUnitBattleBase _tubb;
    public InteractiveObjBaseV2 _iob;
    /// <summary>
    /// Keeps CoTakeEffect looping. Clearing it ends the loop, and the worker is then destroyed.
    /// </summary>
    public bool _inQuene = true;
    public bool _inInteractive = false;
    public GameObject _interactivePosition = null;
    public Coroutine _workingCoroutine;
    /// <summary>
    /// Once a position has been claimed, the loop checks every frame instead of every 0.1 seconds.
    /// </summary>
    public bool priority = false;
    public Animator _tuAnimator;
    public virtual void Awake()
    {
        _tu = this.gameObject.GetComponent<TroopUnit>();
        _tubb = this.gameObject.GetComponentInChildren<TroopUnitBattleBase>();
        _parentTroop = _tu.ParentTroop.gameObject.GetComponent<InteractiveAbilityTroopBaseV2>();
        _tuAnimator = _tu.GetComponent<Animator>();

    }
    /// <summary>
    /// 逻辑入口，子类实现判断状态
    /// </summary>
    /// <param name="iob"></param>
    public virtual void StartWorker(InteractiveObjBaseV2 iob)
    {
        _iob = iob;
        PauseCoBattle();
        _workingCoroutine = StartCoroutine(CoTakeEffect(iob));
        StartCoroutine(ResetCoroutineWhileNull());
    }
    /// <summary>
    /// Runs every frame while an object is assigned. If the claimed position is destroyed during an
    /// interaction, this stops the main coroutine, drops the position from the busy list and
    /// restarts the work from the beginning.
    /// </summary>
    protected virtual IEnumerator ResetCoroutineWhileNull()
    {
        while (_iob != null)
        {
            if (_inInteractive)
            {
                if (_interactivePosition?.gameObject == null)
                {
                    _inInteractive = false;
                    StopCoroutine(_workingCoroutine);
                    _iob.OnDestroyFromBusyPos(_interactivePosition);
                    _workingCoroutine = StartCoroutine(CoTakeEffect(_iob));
                }
            }
            yield return null;
        }
    }
    /// <summary>
    /// 私有运行逻辑，有子类重写
    /// </summary>
    /// <param name="iobj"></param>
    /// <returns></returns>
    protected virtual IEnumerator CoTakeEffect(InteractiveObjBaseV2 iobj)
    {
        _tubb.PauseBattle = true;
        while (_tu.IsUnitAlive && _inQuene && _iob != null)
        {

            // Clears a reference whose GameObject compares equal to null, as Unity reports for
            // destroyed objects, so the position counts as unclaimed.
            if (_interactivePosition?.gameObject == null)
            {

                _interactivePosition = null;
            }
            if (_interactivePosition != null)
            {
                _tu.Agent.SetDestination(_interactivePosition.transform.position);
                // Arrival means being within 0.2 units of the position. The unit then stays one
                // second before the position's parent object is destroyed, which is the visible
                // result of the interaction.
                if ((_tu.transform.position - _interactivePosition.transform.position).magnitude < 0.2f)
                {
                    yield return new WaitForSeconds(1);

                    // Checked again because the position can be destroyed during the one-second
                    // wait.
                    if (_interactivePosition != null)
                    {
                        _iob.OnDestroyFromBusyPos(_interactivePosition);
                        Destroy(_interactivePosition.transform.parent.gameObject);
                        //If remove the Destroy, then exist a problem that after trigger, too many tree grid mark were displayed
                    }

                    _interactivePosition = null;
                    _inInteractive = false;
                }
            }

            // Claims the object's first free position and moves it to the busy list, so no other
            // worker picks it.
            if (_iob._freeInteractivePositions.Count > 0 && _interactivePosition == null)
            {
                _interactivePosition = _iob._freeInteractivePositions[0];
                _iob.AddTU2busyPos(_interactivePosition, this);
                _inInteractive = true;
                priority = true;
            }

            if (priority)
                yield return null;
            else
                yield return new WaitForSeconds(.1f);
        }

        // Reached when the unit dies, _inQuene is cleared or the object is gone. Destroying the
        // worker fires OnDisable and therefore StopFounction.
        Destroy(this);
        yield return null;
    }


    public virtual IEnumerator FinishAction()
    {
        yield return null;
    }
    private void PauseCoBattle()
    {
        _tubb.PauseBattle = true;
    }
    public void ResetCoBattle()
    {
        _tu.BattleMgr.ForceStartBattle();
    }
    /// <summary>
    /// 唯一合法的外部可访问结束交互方法，通过其父组件InteractiveAbilityTroopBaseV2的OnDisable()调用
    /// 通过本身OnDisable()即可改变 _iob._workingTroops的信息
    /// </summary>
    public virtual void StopFounction()
    {
        StopAllCoroutines();
        ResetCoBattle();
        if (_interactivePosition != null)
        {
            _iob?._freeInteractivePositions.Add(_interactivePosition);
            _iob?._busyInteractivePositions.Remove(_interactivePosition);
        }
        // Sends the unit to the parent troop's current agent destination, snapped to the 2.5-unit
        // grid.
        _tu.SetDestination(Round2Block(_tu.ParentTroop.Agent.destination), true, true, false);

    }

    public virtual void RemoveFromeTroop()
    {
        _parentTroop._tuWorkers.Remove(this);
    }
    private void OnDisable()
    {
        StopFounction();
        Debug.Log("OnTUDestroy");
    }

    /// <summary>
    /// Returns true when every non-null worker listed before this one in the parent's _tuWorkers
    /// holds a position. For example, with workers [A holding, B free, this], it returns false at
    /// B. Workers after this one are not checked.
    /// </summary>
    protected virtual bool IsAllFrontTUWorking()
    {
        foreach (var item in _parentTroop._tuWorkers)
        {
            if (item == this)
                break;
            else if (item != null)
            {

                if (item?._interactivePosition == null)
                {
                    return false;
                }
            }
        }

        return true;
    }

    public virtual Vector3 Round2Block(Vector3 position)
    {
        // Rounds each axis to the nearest multiple of 2.5. For example, 6.4 / 2.5 = 2.56, which
        // rounds to 3 and gives 7.5.
        return (Vector3)(Vector3Int.RoundToInt(position / 2.5f)) * 2.5f;
    }
}
