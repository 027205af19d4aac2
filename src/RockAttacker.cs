/*
 * A trigger on a rock that damages units it runs into, and shatters both rocks when two of them
 * meet.
 */
using Mivador.Unit;
using UnityEngine;

public class RockAttacker : MonoBehaviour
{
    public Rigidbody rockRig;
    public InteractiveObjPushRockStopController stopController;
    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// A unit takes 1000 damage only while the rock is dynamic and the unit is not well behind the
    /// motion: the dot of its direction with the velocity must exceed -0.2.
    /// </summary>
    private void OnTriggerEnter(Collider other)
    {
        if(rockRig != null)
        {
            if (rockRig.isKinematic == false)
            {
                var temp = other.gameObject.GetComponent<TroopUnitRevealBase>();
                if (Vector3.Dot((other.transform.position - transform.position).normalized, rockRig.velocity.normalized) > -0.2f)
                {
                    temp?.TU?.TakeDamage(1000, transform,DamageTypeEnum.NONE);
                }
            }
        }
        // A RockAttacker on the other collider or its parents destroys both rocks, giving the
        // debris no velocity.
        var otherAttacker = other.GetComponentInParent<RockAttacker>();
        if (otherAttacker != null)
        {
            otherAttacker.stopController.DestroyThisRock(Vector3.zero);
            stopController.DestroyThisRock(Vector3.zero);
        }
    }
}
