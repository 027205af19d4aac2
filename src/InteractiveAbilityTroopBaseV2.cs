/*
 * Per-troop component that ties a Troop to one interactive object. It finds its Troop on Awake.
 * MainStart registers it in the object's _workingTroops and starts the object's periodic refresh,
 * which calls Refresh back on every registered troop. Per-unit workers are kept in _tuWorkers.
 * Stopping destroys the workers, unregisters the troop from the object and sends the troop to a
 * point snapped to the 2.5-unit grid. Disabling the component runs that stop automatically.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// <b> 将 Troop 对象 </b>
/// </summary>
/// <remarks>
/// <para>1. 大兵 <see cref="Mivador.Unit.Troop"/> 对象  </para>
/// <para> 2. <see cref="InteractiveAbilityBaseV2"/> <see cref="InteractiveObjBaseV2"/>   </para>
/// <para>  -----> 3.<b> 将 Troop 对象转变为支持互动的对象 </b></para>
/// </remarks>  
public class InteractiveAbilityTroopBaseV2 : MonoBehaviour
{
    public virtual string interactiveObjType { get; set; }

    void Awake()
    {
        Init();
    }


    public void Start()
    {

    }
    /// <summary>
    /// Workers for this troop's units. Entries can be destroyed while still listed, so the stop
    /// loops skip nulls.
    /// </summary>
    public List<InteractiveAbilityWorkerThreadBaseV2> _tuWorkers = new List<InteractiveAbilityWorkerThreadBaseV2>();

    public Mivador.Unit.Troop _troop;
    public InteractiveObjBaseV2 _iob;
    public InteractiveObjMarkerBase _iomb;

    public virtual void Init()
    {
   
        _troop = gameObject.GetComponent<Mivador.Unit.Troop>();
    }

    /// <summary>
    /// 主要构造函数
    /// </summary>
    /// <param name="iob"></param>
    public virtual void MainStart(InteractiveObjBaseV2 iob)
    {
        // Registration must come before StartKeepRefresh, because KeepRefresh loops only while
        // _workingTroops is non-empty.
        _iob = iob;
        _iob._workingTroops.Add(this);
        iob.StartKeepRefresh();
        Refresh(iob);
    }
    public virtual void MainStart(InteractiveObjMarkerBase iomb)
    {
        _iomb = iomb;

    }


    /// <summary>
    /// 逻辑入口，子类实现判断状态
    /// </summary>
    /// <param name="iob"></param>
    public virtual void Refresh(InteractiveObjBaseV2 iob)
    {
    }
    /// <summary>
    /// 停止交互
    /// </summary>
    public virtual void StopInteractiveTroop()
    {
        _troop.SetDestination(Round2Block(transform.position));//交互对象销毁后动画未结束则继续
        foreach (var tum in _tuWorkers)
        {
            if (tum != null)
            {
                Destroy(tum);
                Debug.Log("DestroyTU");
            }
        }
        // Null-conditional because a troop started through the marker overload of MainStart never
        // sets _iob.
        _iob?._workingTroops?.Remove(this);

        _troop.SetDestination(Round2Block(transform.position));//交互对象销毁后动画未结束则继续
        Debug.Log("setDestination");
        Destroy(this);

    }
    /// <summary>
    /// Stops toward a given point. The first SetDestination snaps Destiny to the grid and the last
    /// uses the raw point. Unlike the parameterless overload, this one does not destroy the
    /// component.
    /// </summary>
    public virtual void StopInteractiveTroop(Vector3 Destiny)
    {
        _troop.SetDestination(Round2Block(Destiny));//交互对象销毁后动画未结束则继续
        foreach (var tum in _tuWorkers)
        {
            if (tum != null)
            {
                Destroy(tum);
                Debug.Log("DestroyTU");
            }
        }
        _iob._workingTroops.Remove(this);

        _troop.SetDestination(Destiny);
        Debug.Log("setDestination");

    }
    /// <summary>
    /// <b>唯一可以销毁 InteractiveAbilityTroopBaseV2组件 的公共方法，但不会主动修改_iob._workingTroops</b>
    /// </summary>
    public virtual void DestroyInteractiveTroop()
    {
        Destroy(this);
    }

    void OnDisable()
    {
        // The first registered troop is sent to the object's last recorded position, snapped to
        // the grid. Other troops stop where they stand, and so does any troop when none are
        // registered.
        if (_iob?._workingTroops.Count > 0)
        {
            if (this == _iob?._workingTroops[0])
                StopInteractiveTroop(Round2Block(_iob.lastPosition));
            else
                StopInteractiveTroop();
        }
        else
            StopInteractiveTroop();
    }

    public virtual Vector3 Round2Block(Vector3 position)
    {
        // Snaps each axis to the nearest multiple of 2.5. For example, (3.6, 0, 6.4) / 2.5 =
        // (1.44, 0, 2.56), which rounds to (1, 0, 3) and gives (2.5, 0, 7.5).
        return (Vector3)(Vector3Int.RoundToInt(position / 2.5f)) * 2.5f;
    }


}
