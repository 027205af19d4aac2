/*
 * Falling-rock obstacle. Its effect pushes the Rigidbody with pushForce every frame for two
 * seconds, then deactivates the object after a further five seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 落石障碍
/// </summary>
public class InteractiveObj_FallingRock : InteractiveObj_Base
{
    public override string interactiveObjType { get => "INTERACTIVEOBJ_FALLINGROCK"; set { } }
    public Vector3 pushForce = new Vector3(0, 0, 40);
    public override IEnumerator WorkerFounction()
    {
        isActived = true;
        Rigidbody rig=gameObject.GetComponent<Rigidbody>();

        float TimeTemp = Time.time + 2f;
        // Without a Rigidbody, the push is skipped, but the object is still deactivated after the
        // wait.
        while (Time.time < TimeTemp&&rig!=null)
        {
            rig.AddForce(pushForce);
            yield return null;
        }

        yield return new WaitForSeconds(5f);
        gameObject.SetActive(false);
    }

}
