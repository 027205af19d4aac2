/*
 * SiegeTowerMainPartAfterDeath detaches and scatters every rigidbody below the dead part, then
 * hides the part. TroopAbilitySiegeTower spawns a carrier platform at the troop and adds it as a
 * unit. It seats a fresh copy of the troop on it as a passenger and makes the platform the troop's
 * captain.
 */
using UnityEngine;
using UnityEngine.AI;

namespace Mivador.Unit
{
    public class SiegeTowerMainPartAfterDeath : TroopUnitDropItemsAfterDeath
    {
        public override void DropItem(Vector3 velocity)
        {
            var items = transform.GetComponentsInChildren<Rigidbody>(true);
            if (items.IsNullOrEmpty()) return;

            foreach (var item in items)
            {
                // GetComponentsInChildren also returns the part's own rigidbody, which stays
                // attached.
                if (item.transform == this.transform) continue;

                item.transform.parent = null;
                item.gameObject.SetActive(true);
                item.mass = 2;
                // Random direction at a speed between 0.5 and 1.
                item.velocity = UnityEngine.Random.onUnitSphere * (UnityEngine.Random.Range(0.5f, 1f));
                // Each piece is handed to CoDestroy on a scene-lifetime coroutine.
                Singleton<CoroutineUtil>.shared.StartCoroutine(CoDestroy(item.gameObject), EnumLifeTime.LIFETIME_SCENE);
            }

            this.gameObject.SetActive(false);
        }
    }

    //云梯技能
    public class TroopAbilitySiegeTower : TroopAbilityBase
    {
        public GameObject PrefabSiegeTowerUnit;
        private TroopUnitCarrierPlatform _lastSiegeTower;
        private Troop _lastTroop;

        public override void OnTrigger(Troop t)
        {
            _lastTroop = t;
            // One tower per ability instance: a previous tower is destroyed before a new one is
            // spawned.
            if (_lastSiegeTower != null) {
                Destroy(_lastSiegeTower.gameObject);
            }

            var siegeTowerUnit = Instantiate(PrefabSiegeTowerUnit, t.transform.position, Quaternion.identity);
            _lastSiegeTower = siegeTowerUnit.GetComponent<TroopUnitCarrierPlatform>();
            _lastSiegeTower.transform.position = t.transform.position;
            // Warp places the NavMeshAgent directly at the troop's position.
            _lastSiegeTower.GetComponent<NavMeshAgent>().Warp(t.transform.position);
            t.AddUnit(_lastSiegeTower);

            // The passenger is a new troop from the same prefab, initialized and given the
            // original captain before the platform takes that role.
            var c = Instantiate<GameObject>(t.Data.PrefabTroop);
            c.GetComponent<Troop>().Init();
            c.GetComponent<Troop>().Captain = t.Captain;
            _lastSiegeTower.AddPassenger(c.GetComponent<Troop>());
            _lastSiegeTower.Agent.updateRotation = true;
            t.Captain = _lastSiegeTower.gameObject;
            t.Selected = t.Selected;
        }

        public override void OnActive(Troop t, object customData)
        {
        }

        public override void OnInterruption(Troop t)
        {
        }

        public override void OnFinish(Troop t)
        {
        }
    }
}
