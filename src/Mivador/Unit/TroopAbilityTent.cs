/*
 * Turns a troop into a tent at its current agent destination. OnTrigger spawns the tent there,
 * warps the troop to it, stops and disables each unit's battle component and walks the units to
 * it, then OnActive starts CoProgress. The coroutine destroys each unit that comes within 1.5
 * units of the tent and, once any unit has entered, counts 10 seconds before recreating the troop
 * at the tent and removing the tent. If the loop ends with no unit having entered, the tent is
 * destroyed and the troop re-enabled only when it still has units.
 */
using System.Collections;
using LORVIRA;
using UnityEngine;
namespace Mivador.Unit
{
    public class TroopAbilityTent : TroopAbilityBase
    {
        [Header("帐篷预制体")]
        public GameObject PrefabTent;

        public override void OnTrigger(Troop t)
        {
            if (t == null)
            {
                return;
            }
            Vector3 tentPos = GameUtility.NormalizePositionV3(t.Agent.destination, true);
            GameObject tent = UnityEngine.Object.Instantiate(PrefabTent);
            tent.transform.position = tentPos;
            t.Agent.Warp(tentPos);
            t.SetDestination(tentPos);
            t.AddSpawnUnit(tent.GetComponent<TroopUnit>());
            foreach (TroopUnit unit in t.Units)
            {
                unit.GetComponentInChildren<TroopUnitBattleBase>().StopBattle();
                unit.GetComponentInChildren<TroopUnitBattleBase>().enabled = false;
                unit.AgentIsStopped = false;
                unit.SetDestination(tentPos);
            }
            t.transform.position = tentPos;
            // The troop component stays off until CoProgress finishes.
            t.enabled = false;
            OnActive(t, tent);
        }

        public override void OnActive(Troop t, object customData)
        {
            StartCoroutine(CoProgress(t, customData));
        }

        protected IEnumerator CoProgress(Troop t, object customData)
        {
            float timer = 0f;
            float duration = 10f;
            bool unitEnterTentFlag = false;
            GameObject go = customData as GameObject;
            do
            {
                // && binds first, so the loop stops when the tent is gone, or when the troop has
                // no units before any unit entered.
                if (!unitEnterTentFlag && t.Units.Count == 0 || null == go)
                {
                    break;
                }
                // Walks backward because matching units are removed during the loop; 2.25 is the
                // squared radius, i.e. 1.5 units.
                for (int i = t.Units.Count - 1; i >= 0; i--)
                {
                    if ((t.Units[i].transform.position - go.transform.position).sqrMagnitude <= 2.25f)
                    {
                        TroopUnit troopUnit = t.Units[i];
                        // Clears the captain when the captain is the unit about to be destroyed.
                        if (t.Captain == troopUnit.gameObject)
                        {
                            t.Captain = null;
                        }
                        t.Units.RemoveAt(i);
                        UnityEngine.Object.Destroy(troopUnit.gameObject);
                        unitEnterTentFlag = true;
                    }
                }
                // The 10-second count starts only after the first unit has entered.
                if (unitEnterTentFlag)
                {
                    timer += Time.deltaTime;
                }
                yield return null;
            }
            while (!(timer >= duration));
            if (!unitEnterTentFlag && null != go)
            {
                UnityEngine.Object.Destroy(go);
                go = null;
            }
            if (null == go)
            {
                if (null != t && t.Units.Count > 0)
                {
                    t.enabled = true;
                }
                yield break;
            }
            // With the tent still present after the count, the troop is rebuilt, re-enabled, sent
            // to the tent and the tent's unit removed before the tent object is destroyed.
            t.ReCreate();
            t.enabled = true;
            t.SetDestination(go.transform.position);
            t.RemoveUnit(go.GetComponent<TroopUnit>(), true);
            UnityEngine.Object.Destroy(go);
        }

        public override void OnInterruption(Troop t)
        {
        }

        public override void OnFinish(Troop t)
        {
        }
    }
}
