/*
 * Base for buildings that poll for nearby troops. OnAwake starts a coroutine that waits until a
 * DialogBubbleMgr exists and Init is set. After that, every half second it asks DetectMgr for
 * targets, keeps one entry per troop that has a live captain among them, and passes that list to
 * UpdateOptions for subclasses to override. OnEnable restarts the loop once Init is set.
 */
using System.Collections;
using System.Collections.Generic;
using Mivador.UI;
using UnityEngine;

namespace Mivador.Unit
{
    public class TroopUnitBuildingDetectNearby : TroopUnit
    {
        protected Coroutine CoDetect;

        protected List<Troop> _TroopInTrigger = new List<Troop>();

        /// <summary>
        /// Always true, so any check on this building's life passes.
        /// </summary>
        public override bool IsUnitAlive
        {
            get
            {
                return true;
            }
        }

        protected override void OnAwake()
        {
            base.OnAwake();
            CoDetect = StartCoroutine(CoDetectUnitsInArea());
        }

        public IEnumerator CoDetectUnitsInArea()
        {
            while (CurrentBaseT<DialogBubbleMgr>.current == null)
            {
                yield return null;
            }

            while (!base.Init)
            {
                yield return null;
            }

            _TroopInTrigger = new List<Troop>();
            while (true)
            {
                List<TroopUnit> list = DetectMgr.DetectTargets(false);
                // The same list instance is cleared and refilled on each pass and handed to
                // UpdateOptions, so its contents change between calls.
                _TroopInTrigger.Clear();
                foreach (TroopUnit item in list)
                {
                    // Only live captains count, and the Contains check keeps a troop from
                    // appearing twice.
                    if (!(item == null) && item.IsUnitAlive && item.IsCaptain)
                    {
                        Troop parentTroop = item.ParentTroop;
                        if (!_TroopInTrigger.Contains(parentTroop))
                        {
                            _TroopInTrigger.Add(parentTroop);
                        }
                    }
                }

                UpdateOptions(_TroopInTrigger);
                yield return new WaitForSeconds(0.5f);
            }
        }

        public virtual void UpdateOptions(List<Troop> troopList)
        {
        }

        /// <summary>
        /// Disabling the object stops its coroutines, so enabling it again after initialisation
        /// starts a new loop. Before Init, the coroutine from OnAwake is still waiting. Stopping
        /// the old handle first keeps only one loop running.
        /// </summary>
        protected virtual void OnEnable()
        {
            if (base.Init)
            {
                if (CoDetect != null)
                {
                    StopCoroutine(CoDetect);
                }

                CoDetect = StartCoroutine(CoDetectUnitsInArea());
            }
        }
    }
}
