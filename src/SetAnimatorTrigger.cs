/*
 * Fires the named Animator trigger every time the object is enabled, except when a parent
 * TroopUnit exists and is dead.
 */
using Mivador.Unit;
using UnityEngine;

public class SetAnimatorTrigger : MonoBehaviour
{
    public Animator anim;
    public string TriggerName;
    void OnEnable()
    {
        var unit = GetComponentInParent<TroopUnit>();
        if (null != unit && ! unit.IsUnitAlive)
        {
            return;
        }

        anim.SetTrigger(TriggerName);
    }
}
