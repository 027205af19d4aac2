/*
 * Debug teleport for troops, driven by keyboard and mouse. Shift+T records the troop whose unit is
 * under the cursor. Ctrl+T moves the selected troop, or the recorded troop when nothing is
 * selected, to the point under the cursor. That point comes from a raycast through the active
 * camera filtered by PosDetectionMask, and it is normalized before the troop's orders and agents
 * are updated.
 */
using UnityEngine;
using Mivador;
using Mivador.Unit;

public class TeleportTest : MonoBehaviour
{
    Troop rec_troop = null;



    Camera _cam;

    public bool NormalizeHeight = true;




    Camera current_camera
    {
        get
        {
            if (_cam == null)
            {
                // The camera is looked up once and cached: the current camera controller's camera
                // if one exists, otherwise Camera.main.
                _cam = CurrentBaseT<LORVIRA.CameraController>.current ? CurrentBaseT<LORVIRA.CameraController>.current.Cam : Camera.main;
            }
            return _cam;
        }
        set
        {
            _cam = value;
        }
    }

    public LayerMask PosDetectionMask;
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.T) && Input.GetKey(KeyCode.LeftShift))
        {
            rec_troop = GetMouseAimingTroop();
        }

        if (Input.GetKeyDown(KeyCode.T) && Input.GetKey(KeyCode.LeftControl))
        {
            Troop target_troop = TroopMgr.shared.TroopSelected == null? rec_troop: TroopMgr.shared.TroopSelected; 
            if (target_troop == null)
            {
                return;
            }

            TeleportTargetTroop(target_troop, GetMouseAimPos());            
        }
        
    }

    protected Vector3 GetPostionWithNormalizeCheck(Vector3 target_pos, bool need_normalize)
    {
        if (need_normalize)
        {
            // NormalizeHeight chooses between NormalizePositionV3 and NormalizePositionExceptY for
            // the aimed point.
            target_pos = GameUtility.NormalizePositionV3(target_pos, true);
        }
        else
        {
            target_pos = GameUtility.NormalizePositionExceptY(target_pos);
        }
        return target_pos;
    }

    protected Vector3 GetMouseAimPos()
    {
        Vector3 ret = Vector3.zero;
        if(current_camera == null)
        {
            return Vector3.zero;
        }
        RaycastHit hit;
        // With no camera or no hit the result is Vector3.zero, so a teleport then goes to the
        // world origin.
        if (Physics.Raycast(current_camera.ScreenPointToRay(Input.mousePosition), out hit, Mathf.Infinity, PosDetectionMask))
        {
            ret = hit.point;            
        }
        return ret;
    }

    protected Troop GetMouseAimingTroop()
    {
        Troop ret = null;
        // The search radius is a quarter of a grid cell, so a grid width of 4 gives a radius of 1
        // around the aimed point.
        Collider[] col_in_sphere = Physics.OverlapSphere(GetMouseAimPos(), GameUtility.GridSize.x * 0.25f);
        if (col_in_sphere.Length == 0)
        {
            return null;
        }

        for (int i = 0; i < col_in_sphere.Length; i++)
        {
            TroopUnit unit = col_in_sphere[i].GetComponentInParent<TroopUnit>();
            if (unit == null)
            {
                continue;
            }

            // 可以在有击中buildingbase的情况下获取troop，也可以只有击中了单位的情况下也能有相同效果
            if ((unit.TroopUnitType & TroopUnit.TroopUnitTypeEnum.UNITS) != 0 && unit.ParentTroop != null)
            {
                ret = unit.ParentTroop;
                break;                
            }
                                   
        }

        return ret;
    }

    protected void TeleportTargetTroop(Troop target_troop, Vector3 pos)
    {
        if(target_troop == null)
        {
            return;
        }
        pos = GetPostionWithNormalizeCheck(pos, NormalizeHeight);
        // The troop's destination, the manager's overlap-avoiding destination and a move-attack
        // command are all set to the same normalized point that the agents are then warped to.
        target_troop.SetDestination(pos, false, false, default(Vector3Int), false, true, true);
        TroopMgr.shared.SetDestinationAndAvoidTroopOverlap(target_troop, pos, true, true, true);
        target_troop.ExecuteCommand(TroopCommandEnum.MOVEATTACK, pos, null, true, true);
        target_troop.Agent.Warp(pos);
        target_troop.UpdateTroopFormation(pos);
        for (int i = 0; i < target_troop.Units.Count; i++)
        {
            TroopUnit unit = target_troop.Units[i];
            if (unit.IsUnitAlive)
            {
                // Each living unit is placed at its own offset within the formation, and dead
                // units stay where they are.
                unit.Agent.Warp(pos + unit.PositionOffsetInTroop);
            }
        }
    }
}
