/*
 * A debug tool triggered by holding left Control and pressing K. It casts a ray from the cursor
 * and collects living troop units inside a sphere at the hit point. Only units that match the
 * listed groups and type flags are kept, up to a maximum count. It then deals a fixed damage to
 * each unit in a second pass.
 */
using Mivador;
using Mivador.Unit;
using LORVIRA;
using System.Collections.Generic;
using UnityEngine;

public class DamageTest : MonoBehaviour
{
	[Header("伤害测试参数")]
	public float Damage = 99999;
	public float DamageRadius = 1;
	public int MaxDamageUnitCount = 999;
	public TroopUnit.TroopUnitTypeEnum DamageOnType;
	public List<int> DamageOnGroupID;

	public LayerMask DamagePosDetectionMask;
	public Transform t_DamagePosMark;
	private Camera _cam;
	private Camera current_camera
    {
        get
        {
			// The camera is cached after the first lookup. It is the current camera controller's
			// camera when one exists, otherwise Camera.main.
			if (_cam == null)
            {
				_cam = CurrentBaseT<CameraController>.current ? CurrentBaseT<CameraController>.current.Cam : Camera.main;
			}
			return _cam;
        }
		set
        {
			_cam = value;
        }
    }

	private Vector3 GetDamagePos()
    {
		Vector3 res = Vector3.zero;
		if (current_camera == null)
        {
			// With no camera the result is the origin, and the marker does not move.
			return res;
        }
		if (Physics.Raycast(current_camera.ScreenPointToRay(Input.mousePosition), out var hit, Mathf.Infinity, DamagePosDetectionMask))
		{
			res = hit.point;
		}
		// If the ray misses, the position stays at the origin and the marker moves there too.
		t_DamagePosMark.position = res;
		return res;
    }

	private bool DamageCheck(TroopUnit target_troop_unit)
    {
		// A unit qualifies only if its group is listed and its type shares a bit with the
		// DamageOnType mask. An empty group list damages nothing.
		return DamageOnGroupID.Contains(target_troop_unit.GroupID) && (DamageOnType & target_troop_unit.TroopUnitType) != 0;
    }

	public void DoDamage()
	{
		List<TroopUnit> damaged_troop_unit_list = new List<TroopUnit>();
        var damaged_unit_count = 0;

        var cols = Physics.OverlapSphere(GetDamagePos(), DamageRadius);

        if (cols.Length == 0)
            return;

        for (int i = 0; i < cols.Length; i++)
        {
            var target = cols[i];
            var targetTroopUnit = target.GetComponentInParent<TroopUnit>();

            if (targetTroopUnit == null)
                continue;

            if (!DamageCheck(targetTroopUnit))
                continue;

            if (!targetTroopUnit.IsUnitAlive)
                continue;

            // One unit can own several colliders, so it is added only once.
            if (damaged_troop_unit_list.Contains(targetTroopUnit))
                continue;

            damaged_troop_unit_list.Add(targetTroopUnit);

            damaged_unit_count++;

            if (damaged_unit_count >= MaxDamageUnitCount)
                break;
        }

        if (damaged_troop_unit_list.Count > 0) {
			for (int i = 0; i < damaged_troop_unit_list.Count; i++) 
			{
				// Each unit is checked again just before it takes damage. The marker transform is
				// passed as the damage source.
				if (damaged_troop_unit_list[i] != null && damaged_troop_unit_list[i].IsUnitAlive) {
					damaged_troop_unit_list[i].TakeDamage(Damage, t_DamagePosMark, DamageTypeEnum.NONE);
				}
			}
		}
			
    }

	void Update()
	{
		//根據按鍵來下傷害
		if (Input.GetKeyDown(KeyCode.K) && Input.GetKey(KeyCode.LeftControl)) 
		{
			DoDamage();
			return;
		}
	}

	private void OnDrawGizmos()
    {
        Gizmos.color = Color.yellow;
		if (t_DamagePosMark != null) 
		{
			Gizmos.DrawWireSphere(t_DamagePosMark.position, DamageRadius);
		}
    }
}
