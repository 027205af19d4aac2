/*
 * Describes a navigation link between a higher and a lower point and forwards link use to an
 * INavMeshLinkMsgReceiver found on this object or a parent. With no receiver, the link counts as
 * active and allowed. A GateController receiver also makes the link acceptable to every movement
 * type.
 */
using System;
using System.Linq;
using Mivador;
using Mivador.Unit;
using UnityEngine;
using UnityEngine.AI;
public interface INavMeshLinkMsgReceiver
{
    public void OnMeshLink(TroopUnit unit);
    public bool Active { get;}
    public bool AllowLink { get;}
}
public class PossessNavMeshLinkAssist : MonoBehaviour
{
    public bool AutoAcrossHigher = false;
    public bool AutoAcrossLower  = false;
    public Transform HigherPoint=null;
    public Transform LowerPoint=null;
    [Header("附身模式下，在使用该link前，需要检查Link是否可用")]public bool CheckWalkableBeforeUseThis = false;
    INavMeshLinkMsgReceiver receiver;
    public bool Active => receiver == null ||receiver.Active;
    public bool AllowMeshLink => receiver == null ||receiver.AllowLink;
    public bool CanWalkThrough=>receiver is GateController;


    /// <summary>
    /// Returns the endpoint opposite point, passed through NormalizePositionExceptY. A missing
    /// HigherPoint, or point being HigherPoint, selects LowerPoint. A point matching neither end,
    /// with both ends set, gives Vector3.zero.
    /// </summary>
    public Vector3 AnotherPointPos(Transform point)
    {
        if (HigherPoint == null || point == HigherPoint) return LowerPoint.position.NormalizePositionExceptY();
        else  if (LowerPoint == null || point == LowerPoint) return HigherPoint.position.NormalizePositionExceptY();
        return Vector3.zero;
    }    
    public Vector3 HigherPointPos => HigherPoint != null ? HigherPoint.position : Vector3.zero;
    public Vector3 LowerPointPos => LowerPoint != null ? LowerPoint.position : Vector3.zero;

    void Awake()
    {
        receiver = GetComponentInParent<INavMeshLinkMsgReceiver>();
    }

    public void Link(TroopUnit unit) {
        // Does nothing when no receiver was found in Awake.
        receiver?.OnMeshLink(unit);
    }
    /// <summary>
    /// A gate receiver lets every movement type through. Otherwise TROLLEY and STEADY
    /// are refused and every other type is accepted.
    /// </summary>
    public bool AcceptUnitType(TroopUnit.TroopUnitMovementTypeEnum type)
    {//攀爬模式and步行模式可以使用跨越点
        if (CanWalkThrough) return true;
        return !new[]
        {
            TroopUnit.TroopUnitMovementTypeEnum.TROLLEY,
            TroopUnit.TroopUnitMovementTypeEnum.STEADY,
        }.Contains(type);
    }
}
