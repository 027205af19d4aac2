/*
 * Older interactive object, also a TroopUnit, that forwards events to its registered
 * Ability_Interactive_Troop_Base entries. Refresh requests, triggers and stop requests each loop
 * over workingTroop. WorkerFounction is the overridable effect and only marks the object active
 * here.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
/// <summary>
/// <b>同一位置仅允许一个 TroopUnit交互</b>
/// </summary>
/// <remarks>
/// <para>1. 大兵 <see cref="Mivador.Unit.TroopUnit"/> 对象  </para>
/// <para> 2. <see cref="InteractiveAbilityBaseV2"/> <see cref="InteractiveObjBaseV2"/>   </para>
/// <para>  -----> 3.<b> 将 TroopUnit 对象转变为支持互动的对象 之前的兼容方案 </b></para>
/// </remarks>  

public class InteractiveObj_Base : Mivador.Unit.TroopUnit
{
    public virtual string interactiveObjType { get; set; }
    public bool isActived = false;
    public int interactiveTroopMountAtSameTime = 1;
    public List<Ability_Interactive_Troop_Base> workingTroop = new List<Ability_Interactive_Troop_Base>();
    public List<Ability_Interactive_WorkerThread_Base> workingTU = new List<Ability_Interactive_WorkerThread_Base>();
    public List<GameObject> interactivePositions;
    Coroutine WorkerCor;
    public virtual void RefreshData()
    {
    }
    /// <summary>
    /// 提醒刷新，改变
    /// </summary>
    public virtual void RefrishTrigger()
    {
        // Loops over an array copy, so entries can be added to or removed from workingTroop during
        // the calls.
        foreach (var item in workingTroop.ToArray())
        {
            item.RefreshData();
        }
    }
    public virtual void ClearTempData()
    {
        // Replaces the list rather than clearing it, so any other holder of the old list keeps its
        // entries. It also stops every coroutine on this object.
        workingTU = new List<Ability_Interactive_WorkerThread_Base>();
        StopAllCoroutines();
    }
    public virtual IEnumerator WorkerFounction()
    {
        isActived = true;
        yield return null;
    }
    /// <summary>
    /// 检测是否开始inter
    /// </summary>
    public void StartIteractive()
    {
        if (WorkerCor != null)
            StopAllCoroutines();
        StartCoroutine(GetReady());
    }

    /// <summary>
    /// Waits while any worker is listed and finishes one frame after the list becomes empty.
    /// </summary>
    IEnumerator GetReady()
    {
        while (workingTU.Count > 0)
        {
            yield return null;
        }
        yield return null;
    }
    /// <summary>
    /// Trigger
    /// </summary>
    public virtual void InteractiveObjTrigger()
    {
        foreach (var item in workingTroop.ToArray())
        {
            item.Ability_Interactive_Troop_Trigger();
        }
    }
    public void StopInteractive()
    {
        foreach (var item in workingTroop.ToArray())
        {
            item.StopTroopInteractive(this);
        }
    }
}
