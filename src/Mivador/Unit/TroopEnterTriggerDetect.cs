/*
 * Tracks which troops have units inside this trigger collider and reports the changes. Entries are
 * keyed by troop, and each holds the set of that troop's units inside. Units that are not carriers
 * or siege units are filed under their troop's Operator when it has one. The first unit of a troop
 * raises an enter event, a set that reaches the troop's unit count raises a whole-troop event, and
 * exits mirror this. Each event goes out as a MessageCenter message carrying triggerInfo and
 * through the matching Action with the troop's group ID. Objects carrying a TriggerDetectTarget
 * get separate target enter and exit messages.
 */
using System;
using System.Collections.Generic;
using Mivador.UI;
using UnityEngine;

namespace Mivador.Unit
{
    [RequireComponent(typeof(Collider))]
    public class TroopEnterTriggerDetect : MonoBehaviour
    {
        /// <summary>
        /// Shared by all instances and maps a group ID to its detectors. The first Start creates
        /// it, and a key is removed when its last detector is destroyed.
        /// </summary>
        public static Dictionary<string, List<TroopEnterTriggerDetect>> AllDetectors;

        /// <summary>
        /// Keyed by the troop that is reported (the operator or the unit's own troop). Each set
        /// holds the units counted as inside. It is created in Start, so it is null before then.
        /// </summary>
        public Dictionary<Troop, HashSet<TroopUnit>> ListTroopEntered;

        public ItemTriggerInfo triggerInfo;

        /// <summary>
        /// Once any troop entry has been reported, setting this makes both enter and exit handling
        /// return at once.
        /// </summary>
        public bool TriggerOnce;

        private bool _Triggered;

        public Action<int> ActionOnTriggerEnter;

        public Action<int> ActionOnTriggerWholeTroopEnter;

        public Action<int> ActionOnTriggerExit;

        public Action<int> ActionOnTriggerWholeTroopExit;

        private void Start()
        {
            ListTroopEntered = new Dictionary<Troop, HashSet<TroopUnit>>();
            if (AllDetectors == null)
            {
                AllDetectors = new Dictionary<string, List<TroopEnterTriggerDetect>>();
            }

            // Detectors without a group ID never enter AllDetectors.
            if (!string.IsNullOrEmpty(triggerInfo.GroupID))
            {
                if (AllDetectors.TryGetValue(triggerInfo.GroupID, out var value))
                {
                    value.Add(this);
                    return;
                }

                value = new List<TroopEnterTriggerDetect>();
                value.Add(this);
                AllDetectors.Add(triggerInfo.GroupID, value);
            }
        }

        private void OnDestroy()
        {
            List<TroopEnterTriggerDetect> value;
            if (!string.IsNullOrEmpty(triggerInfo.GroupID) && AllDetectors.TryGetValue(triggerInfo.GroupID, out value))
            {
                value.Remove(this);
                if (value.Count == 0)
                {
                    AllDetectors.Remove(triggerInfo.GroupID);
                }
            }
        }

        private void OnTriggerEnter(Collider other)
        {
            if (TriggerOnce && _Triggered)
            {
                return;
            }

            TroopUnit componentInParent = other.GetComponentInParent<TroopUnit>();
            TriggerDetectTarget target = other.GetComponentInParent<TriggerDetectTarget>();
            if (componentInParent != null && componentInParent.IsUnitAlive && componentInParent.ParentTroop != null)
            {
                Troop troop = componentInParent.ParentTroop;
                // Carrier and siege units stay under their own troop. Other units of a troop that
                // has an Operator are counted under the operator.
                bool isCarrierOrSiege = componentInParent.TroopUnitType == TroopUnit.TroopUnitTypeEnum.CARRIER || componentInParent.TroopUnitType == TroopUnit.TroopUnitTypeEnum.SIEGE;
                if (troop.Operator != null && !isCarrierOrSiege)
                {
                    troop = troop.Operator;
                }

                // Only a troop's first unit in creates the entry, sets _Triggered and sends the
                // enter message. Later units just join the set, and the HashSet absorbs a repeated
                // unit.
                if (!ListTroopEntered.ContainsKey(troop))
                {
                    ListTroopEntered.Add(troop, new HashSet<TroopUnit>());
                    ListTroopEntered[troop].Add(componentInParent);
                    _Triggered = true;
                    Share<MessageCenter>.shared.SendMessage("WM.AreaTrigger.Enter", troop, triggerInfo);
                    ActionOnTriggerEnter?.Invoke(troop.GroupID);
                }
                else
                {
                    ListTroopEntered[troop].Add(componentInParent);
                }

                // Compares against the reported troop's unit count; for example, a troop of 4
                // units gets the whole-troop message when its 4th unit enters. The check runs on
                // every entry, so another entry while the set is full sends it again.
                if (ListTroopEntered[troop].Count >= troop.Units.Count)
                {
                    Share<MessageCenter>.shared.SendMessage("WM.AreaTrigger.WholeTroop.Enter", troop, triggerInfo);
                    ActionOnTriggerWholeTroopEnter?.Invoke(troop.GroupID);
                }
            }

            if (target != null)
            {
                // The assignment replaces any earlier callback. If the collider still exists it
                // runs the normal exit path; otherwise only the target exit message goes out.
                target.ActionOnTargetDelete = delegate
                {
                    if (other != null)
                    {
                        OnTriggerExit(other);
                    }
                    else
                    {
                        Share<MessageCenter>.shared.SendMessage("WM.AreaTrigger.Target.Exit", target, triggerInfo);
                    }
                };
                Share<MessageCenter>.shared.SendMessage("WM.AreaTrigger.Target.Enter", target, triggerInfo);
            }
        }

        private void OnTriggerExit(Collider other)
        {
            if (TriggerOnce && _Triggered)
            {
                return;
            }

            TroopUnit componentInParent = other.GetComponentInParent<TroopUnit>();
            TriggerDetectTarget triggerDetectTarget = other.GetComponentInParent<TriggerDetectTarget>();
            // Unlike entry, exit does not check IsUnitAlive, so a dead unit can still be removed
            // from its set.
            if (componentInParent != null && componentInParent.ParentTroop != null)
            {
                Troop troop = componentInParent.ParentTroop;
                bool isCarrierOrSiege = componentInParent.TroopUnitType == TroopUnit.TroopUnitTypeEnum.CARRIER || componentInParent.TroopUnitType == TroopUnit.TroopUnitTypeEnum.SIEGE;
                if (troop.Operator != null && !isCarrierOrSiege)
                {
                    troop = troop.Operator;
                }

                if (ListTroopEntered.ContainsKey(troop))
                {
                    // The whole-troop exit is sent before the unit is removed, while the set is
                    // still full; for example, with 4 of 4 units inside, the first unit to leave
                    // sends it.
                    if (ListTroopEntered[troop].Count >= troop.Units.Count)
                    {
                        Share<MessageCenter>.shared.SendMessage("WM.AreaTrigger.WholeTroop.Exit", troop, triggerInfo);
                        ActionOnTriggerWholeTroopExit?.Invoke(troop.GroupID);
                    }

                    ListTroopEntered[troop].Remove(componentInParent);
                    // When the last unit leaves, the entry is dropped and the troop-level exit is
                    // reported.
                    if (ListTroopEntered[troop].Count <= 0)
                    {
                        ListTroopEntered.Remove(troop);
                        Share<MessageCenter>.shared.SendMessage("WM.AreaTrigger.Exit", troop, triggerInfo);
                        ActionOnTriggerExit?.Invoke(troop.GroupID);
                    }
                }
            }

            if (triggerDetectTarget != null)
            {
                // Clearing the callback stops a later deletion of the target from sending a second
                // exit.
                triggerDetectTarget.ActionOnTargetDelete = null;
                Share<MessageCenter>.shared.SendMessage("WM.AreaTrigger.Target.Exit", triggerDetectTarget, triggerInfo);
            }
        }

        /// <summary>
        /// Routes a unit's death through the normal exit path, with the same messages and Actions.
        /// </summary>
        public void OnUnitInTriggerDeath(Collider other)
        {
            OnTriggerExit(other);
        }

        /// <summary>
        /// Prunes destroyed or dead units and drops troops left with none, without sending any exit
        /// messages. Troops are removed after the loop because the dictionary cannot change while
        /// it is being enumerated.
        /// </summary>
        public void ValideTroopsInTrigger()
        {
            if (ListTroopEntered == null)
            {
                return;
            }

            List<Troop> list = new List<Troop>();
            foreach (KeyValuePair<Troop, HashSet<TroopUnit>> item in ListTroopEntered)
            {
                // The null test runs first, using Unity's == null for destroyed objects, so the
                // IsUnitAlive test on the next line never reaches a destroyed unit.
                item.Value.RemoveWhere((TroopUnit x) => x == null);
                item.Value.RemoveWhere((TroopUnit x) => !x.IsUnitAlive);
                if (item.Value.Count == 0)
                {
                    list.Add(item.Key);
                }
            }

            if (list.Count > 0)
            {
                foreach (Troop troop in list)
                {
                    ListTroopEntered.Remove(troop);
                }

                Debug.LogError(list.Count + " troop(s) has been removed from trigger.");
            }
        }
    }
}
