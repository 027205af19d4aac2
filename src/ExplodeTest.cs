/*
 * Pushes away the parent ItemInfo of any collider that enters this trigger, once per item. It
 * turns off the parent animator and adds the same velocity, pointing away from the trigger, to
 * every child rigidbody. A dropped weapon gets a small extra push. Handled items are remembered
 * until the component is disabled.
 */
using Mivador;
using Mivador.Unit;
using Mivador.Weapon;
using System;
using System.Collections.Generic;
using UnityEngine;

public class ExplodeTest : MonoBehaviour
{
    public float ExplodeForce = 10;

    HashSet<Transform> _hash = new HashSet<Transform>();
    //送走點觸發

    void OnDisable()
    {

        _hash.Clear();

    }
    private void OnTriggerEnter(Collider other)
    {
        var item_info = other.GetComponentInParent<ItemInfo>();
        if (item_info == null || _hash.Contains(item_info.transform))
            return;

        _hash.Add(item_info.transform);

        var rigidbodies = item_info.GetComponentsInChildren<Rigidbody>();

        if (rigidbodies == null)
            return;

        item_info.GetComponentInParent<Animator>().enabled = false;

        float totalMass = 0;

        foreach (var rigidbody in rigidbodies){
            totalMass += rigidbody.mass;
        }

        // The force is scaled by a random factor from 0.7 to 1.3 and divided by total mass. With
        // ExplodeForce 10, a factor of 1 and a mass of 5, each body gains 2 units per second.
        float explode_force = ExplodeForce * UnityEngine.Random.Range(0.7f, 1.3f) / totalMass;
        var _explode_dir = item_info.transform.position - transform.position;
        _explode_dir = _explode_dir.normalized;
        // Shallow directions are lifted. For example, (1,0,0) becomes (1,0.5,0), which normalizes
        // to about (0.89,0.45,0).
        if (_explode_dir.y < 0.5f)
        {
            _explode_dir.y += 0.5f;
            _explode_dir = _explode_dir.normalized;
        }

        foreach (var rigidbody in rigidbodies)
        {
            rigidbody.velocity += _explode_dir * explode_force;
        }


        IWeaponDropPickup wap =
            item_info.GetComponentInChildren<IWeaponDropPickup>();

        if (wap!=null) {
            var exWap = wap.DropWeapon(item_info);
            var rig= exWap.GetComponent<Rigidbody>();
            rig.velocity += _explode_dir * UnityEngine.Random.Range(0.1f, 1f);
        }
        
    }

}
