/*
 * Decides whether a possessed unit's line of fire from StartPoint to EndPoint is clear.
 * SetBattleComponent must be called first. CheckInterruption raycasts along the segment and
 * returns false only when it meets a unit of another group, moving HitPoint there and spawning
 * InterruptionEffect. With no battle component, or when the unit is not possessed, it disables
 * itself and reports the line as clear.
 */
using Mivador;
using Mivador.Unit;
using Mivador.Weapon;
using UnityEngine;

public class PossessAimInterruption : MonoBehaviour
{
    private TroopUnitBattleBase troop_unit_battle;
    [SerializeField] private Transform StartPoint;
    [SerializeField] private Transform EndPoint;
    [SerializeField] private Transform HitPoint;
    [SerializeField] private GameObject InterruptionEffect;

    public TroopUnitBattleBase TroopUnitBattle => troop_unit_battle;

    public void SetBattleComponent(TroopUnitBattleBase target_troop_unit_battle)
    {
        troop_unit_battle = target_troop_unit_battle;
    }

    public bool CheckInterruption()
    {
        if (troop_unit_battle == null)
        {
            Debug.LogError("Troop Unit Battle Component is missing!");
            this.enabled = false;
            return true;
        }
        if (!troop_unit_battle.TroopUnitReference.IsPossess)
        {
            this.enabled = false;
            return true;
        }
        var dir = EndPoint.position - StartPoint.position;
        RaycastHit[] hits;
        // The ray is exactly as long as the segment, and RaycastAll returns hits in no guaranteed
        // order, so the first hostile hit in array order is the one used.
        hits = Physics.RaycastAll(StartPoint.position, dir, dir.magnitude);
        if (hits.Length == 0)
        {
            return true;
        }

        for (int i = 0; i < hits.Length; i++)
        {
            var troopUnit = hits[i].collider.GetComponentInParent<TroopUnit>();
            // Colliders with no TroopUnit above them and the shooter's own colliders are skipped.
            if (troopUnit == null || troopUnit == troop_unit_battle.TroopUnitReference)
            {
                continue;
            }

            if (troopUnit.GroupID != troop_unit_battle.TroopUnitReference.GroupID)
            {
                Debug.Log("Hit Interruption Object");
                HitPoint.position = hits[i].point;
                // HitPoint copies the shooter's rotation before the effect is created at it.
                HitPoint.rotation = troop_unit_battle.TroopUnitReference.transform.rotation;
                if (InterruptionEffect != null)
                {
                    // The effect is requested from EffectMgr by the prefab's name rather than
                    // instantiated from the reference.
                    EffectMgr.shared.CreateEffect(InterruptionEffect.name, HitPoint, false);
                }
                
                return false;
            }
        }
        return true;
    }

    void OnDrawGizmosSelected()
    {
        Gizmos.color = Color.red;
        Gizmos.DrawLine(StartPoint.position, EndPoint.position);
    }
}
