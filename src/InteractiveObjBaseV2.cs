/*
 * Base for an interactive object that is itself a TroopUnit. Troops register in _workingTroops.
 * While any are registered, KeepRefresh calls Refresh every half second: it refreshes children
 * first, then the object itself (recording lastPosition), then every registered troop. Interaction
 * points move between _freeInteractivePositions and _busyInteractivePositions as workers claim and
 * release them. Renderers are highlighted by overriding _Color through one MaterialPropertyBlock
 * and restored from colours captured when marking. Disabling the object destroys every registered
 * troop component.
 */
using Mivador;
using Mivador.Unit;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
/// <summary>
/// <b>继承 TrooUnit 使其成为Troop对象的子对象</b>
/// </summary>
/// <remarks>
/// <para>1. 大兵 <see cref="Mivador.Unit.TroopUnit"/> 对象  </para>
/// <para> 2. <see cref="InteractiveAbilityBaseV2"/> <see cref="InteractiveObjBaseV2"/>   </para>
/// <para>  -----> 3.<b> 将 TroopUnit 对象转变为支持互动的对象 </b></para>
/// <para>  -4. 逻辑下一步，创建InteractiveObjBaseV2的子对象TroopUnit </para>
/// </remarks>  
public class InteractiveObjBaseV2 : TroopUnit
{
    public virtual string _interactiveObjType { get; set; }

    public List<InteractiveAbilityWorkerThreadBaseV2> _workingTU = new List<InteractiveAbilityWorkerThreadBaseV2>();
    public int _MAXTROOPMOUNT = 1;
    public List<InteractiveAbilityTroopBaseV2> _workingTroops = new List<InteractiveAbilityTroopBaseV2>();
    public List<GameObject> _interactivePositions = new List<GameObject>();
    public List<GameObject> _freeInteractivePositions = new List<GameObject>();
    public List<GameObject> _busyInteractivePositions = new List<GameObject>();
    public GameObject markObj;
    public Quaternion markRotation;
    public List<Renderer> _rendererList = new List<Renderer>();
    public List<TroopUnit> _ReachedTU = new List<TroopUnit>();
    List<Coroutine> _WorkerCor = new List<Coroutine>();
    Dictionary<Renderer, Color> colorDic = new Dictionary<Renderer, Color>();
    public bool _isActived = false;
    MaterialPropertyBlock _propBlock;
    Coroutine keepRefreshCor;
    public Vector3 lastPosition;

    /// <summary>
    /// Stops any running loop before starting a new one, so each object runs at most one refresh
    /// loop.
    /// </summary>
    public void StartKeepRefresh()
    {
        if (keepRefreshCor != null)
            StopCoroutine(keepRefreshCor);
        keepRefreshCor = StartCoroutine(KeepRefresh());
    }
    /// <summary>
    /// 每帧刷新_interactivePositions _busyInteractivePositions， 保证对象在移动的时候也有效
    /// </summary>
    /// <returns></returns>
    public virtual IEnumerator KeepRefresh()
    {
        // The loop ends once no troop is registered; StartKeepRefresh must be called again to
        // resume it.
        while (_workingTroops.Count > 0)
        {
            Refresh();
            yield return new WaitForSeconds(.5f);
        }
        yield return null;
    }
    /// <summary>
    /// MarkPass ,再打造几个功能相近的patch
    /// </summary>
    public virtual void MarkFounction()
    {
        // Captures each renderer's shared material _Color once per renderer, for unmarkFounction
        // to restore later.
        foreach (var item in _rendererList)
        {
            if (item != null && item.sharedMaterial != null && !colorDic.ContainsKey(item))
            {
                colorDic.Add(item, item.sharedMaterial.GetColor("_Color"));
            }

        }

        foreach (var item in _rendererList)
        {
            // _propBlock is created in Start. Any exception here, such as from a null renderer or
            // a call before Start, is swallowed and the loop moves on to the next renderer.
            try
            {
                // Channel values above 1 brighten the colour: 1.2 on red, green and blue, with
                // full alpha.
                _propBlock.SetColor("_Color", new Color(1.2f, 1.2f, 1.2f, 1));
                item.SetPropertyBlock(_propBlock);
            }
            catch (Exception e)
            {

            }
        }
    }
    /// <summary>
    /// UnMarkPass,再打造几个功能相近的patch
    /// </summary>
    public virtual void unmarkFounction()
    {
        foreach (var item in _rendererList)
        {
            // Only renderers captured by MarkFounction are restored; others keep whatever property
            // block they already have.
            if (item != null && colorDic.TryGetValue(item, out Color color))
            {
                _propBlock.SetColor("_Color", color);
                item.SetPropertyBlock(_propBlock);
            }
        }
    }



    /// <summary>
    /// 处于Work状态(TU.team.ab.inUe= true)，添加计数器,以防止同时过多的TU踏上同一位置
    /// </summary>
    /// <param name="tgtPos"></param>
    /// <param name="IWTBV2"></param>
    public virtual void AddTU2busyPos(GameObject tgtPos, InteractiveAbilityWorkerThreadBaseV2 IWTBV2)
    {
        _freeInteractivePositions.Remove(tgtPos);
        _busyInteractivePositions.Add(tgtPos);
    }

    /// <summary>
    /// 底层方法，非author不能调用
    /// </summary>
    /// <param name="tgtPos"></param>
    public virtual void RemoveFromBusyPos(GameObject tgtPos)
    {
        // A null position is not added back to the free list, but it is still removed from the
        // busy list.
        if (tgtPos != null)
        {
            _freeInteractivePositions.Add(tgtPos);
        }
        _busyInteractivePositions.Remove(tgtPos);
    }
    /// <summary>
    /// 处于busyList的对象、或我或外人销毁
    /// </summary>
    /// <param name="tgtPos"></param>
    public virtual void OnDestroyFromBusyPos(GameObject tgtPos)
    {
        // Unlike RemoveFromBusyPos, this only drops the position from the busy list and never
        // makes it free again.
        if (tgtPos != null)
        {
            _busyInteractivePositions.Remove(tgtPos);
        }
    }
    /// <summary>
    /// 固定刷新Interactive(this)
    /// </summary>
    public virtual void Refresh()
    {
        RefreshChilds();
        RefreshSelf();
        RefreshTroops();
    }


    protected override void Awake()
    {
        base.Awake();
        InitAwake();

        // lastPosition starts at the spawn point, so it is valid before the first refresh.
        lastPosition = transform.position;
    }

    protected virtual void OnEnable()
    {
        InitOnEnable();

    }
    protected override void Start()
    {
        // When no renderers were assigned, all child renderers are used. This happens before
        // InitStart, so subclasses can rely on _rendererList there.
        _propBlock = new MaterialPropertyBlock();
        if (_rendererList.Count == 0)
            _rendererList = GetComponentsInChildren<Renderer>().ToList();

        base.Start();
        InitStart();
    }



    #region 可拓展输出
    /// <summary>
    /// 定制Awake初始化对象，可init本身和子对象
    /// </summary>
    public virtual void InitAwake()
    {

    }
    /// <summary>
    /// 定制onenable初始化对象，可init本身和子对象
    /// </summary>
    public virtual void InitOnEnable()
    {

    }
    /// <summary>
    /// 定制Start初始化对象，可init本身和子对象
    /// </summary>
    public virtual void InitStart()
    {
        RefreshChilds();
    }
    /// <summary>
    /// 定制刷新该对象
    /// </summary>
    public virtual void RefreshSelf()
    {
        lastPosition = transform.position;
    }
    /// <summary>
    /// 定制刷新_workingTroops所有对象
    /// </summary>
    public virtual void RefreshTroops()
    {
        foreach (var item in _workingTroops)
        {
            item.Refresh(this);
        }
    }
    /// <summary>
    /// 定制刷下级子对象 
    /// </summary>
    public virtual void RefreshChilds()
    {
    }
    public virtual void RefreshChilds(InteractiveObj_Reachable noEffect)
    {
    }



    #endregion
    protected void OnDisable()
    {
        StopAllInteractiveTroop();

    }

    public virtual void StopAllInteractiveTroop()
    {

        // Iterates over a copy, since each destroyed troop component removes itself from
        // _workingTroops in its OnDisable.
        foreach (var troop in _workingTroops.ToList())
        {
            Destroy(troop);
        }
    }
    public virtual void StopAllInteractiveTroop(Vector3 destiny)
    {

        foreach (var troop in _workingTroops.ToList())
        {
            Destroy(troop);
        }

    }

    /// <summary>
    /// Sums the segment lengths between consecutive corners. For example, corners (0,0,0), (3,0,4)
    /// and (3,0,10) give 5 + 6 = 11. An array with zero or one corner gives 0.
    /// </summary>
    public float CalculatePathLength(Vector3[] corners)
    {
        float result = 0;
        for (int i = 1; i < corners.Length; i++)
        {
            result += (corners[i] - corners[i - 1]).magnitude;
        }
        return result;
    }


}
