/*
 * Lets local troops inside the building's trigger leave the map through an evacuation point.
 * UpdateOptions keeps one bubble button per eligible nearby troop and pushes the set to the
 * selection bubble. Clicking a button calls TryEvacuate, which starts CoProgress and records it in
 * _AllEvacuationRoutines. The coroutine stops the troop, steers its units to the point and removes
 * each unit that arrives. It drops the record when the troop is empty, the point is gone or an
 * exception is thrown.
 */
using System.Collections;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using System;
using Mivador.UI;
using static Mivador.UI.ButtonBubbleView;

namespace Mivador.Unit
{
    public class TroopUnitBuildingEvacuationPoint : TroopUnitBuildingDetectNearby
    {
        public GameObject UI_EvacuateSelectionBubble;
        public GameObject _EvacuationPoint;
        /// <summary>
        /// Holds at most one running evacuation per troop. The entry is removed when that troop's
        /// coroutine ends.
        /// </summary>
        Dictionary<Troop, ItemEvacuatingRoutine> _AllEvacuationRoutines;

        // per troop to per button
        Dictionary<Troop, ButtonBubbleView.ButtonItem> _EvacuateButtons;

        /// <summary>
        /// Reused on every UpdateOptions call. _listCache collects stale keys because a Dictionary
        /// cannot be changed while it is being enumerated.
        /// </summary>
        List<Troop> _listCache;
        List<ButtonBubbleView.ButtonItem> _biCache;

        /// <summary>
        /// Falls back to the building's own object when no separate point is assigned.
        /// </summary>
        public GameObject EvacuationPoint
        {
            get {
                if (null != _EvacuationPoint)
                    return _EvacuationPoint;
                else
                    return gameObject;
            }
        } 

        protected override void OnAwake()
        {
            _AllEvacuationRoutines = new Dictionary<Troop, ItemEvacuatingRoutine>();

            // per troop to per button
            _EvacuateButtons = new Dictionary<Troop, ButtonBubbleView.ButtonItem>();

            base.OnAwake();
            Init = true;
        }

        public override void UpdateOptions(List<Troop> troopList)
        {
            if (null == _listCache)
            {
                _listCache = new List<Troop>();
            }

            _listCache.Clear();
            // Mutates the caller's list. Troops already evacuating are dropped here, so they lose
            // their button and cannot be offered again.
            troopList.RemoveAll(i => i._evacuatingRoutine != null);

            // Buttons whose troop is no longer reported are collected first and removed after the
            // loop.
            foreach (var kp in _EvacuateButtons)
            {
                if (!troopList.Contains(kp.Key))
                {
                    _listCache.Add(kp.Key);
                }
            }

            foreach (var t in _listCache)
            {
                _EvacuateButtons.Remove(t);
            }

            foreach (var t in troopList)
            {
                // Only troops owned by the local client get a button. Existing buttons are kept
                // rather than rebuilt.
                if (!Singleton<TroopMgr>.shared.IsLocalTroop(t))
                {
                    continue;
                }
                if (_EvacuateButtons.ContainsKey(t))
                {
                    continue;
                }

                // ItemKey uses the troop's instance id, and the title puts a fixed label before
                // the character name.
                var epi = new ButtonBubbleView.ButtonItem()
                {
                    ItemKey = t.GetInstanceID().ToString(),
                    ItemTitle = "撤离 " + t.Data.CustomizedPortrait.CharacterName,
                    SprButtonIcon = MivadorTextureUtility.SpriteFromTexture2D(t.Data.CustomizedPortrait.TAvatar_Clear),
                    ActOnButtonClick = () => {
                        TryEvacuate(t);
                        Share<MessageCenter>.shared.SendMessage("WM.TROOP.SELECTCHANGED", null, null);
                    },
                    SelectedTroop = t
                };

                _EvacuateButtons.Add(t, epi);
            }

            {
                // The view receives the whole current button set on every call, not only the
                // changes.
                var select = DialogBubbleMgr.current.GetView<ButtonBubbleView>(this, UI_EvacuateSelectionBubble);
                if (null == _biCache)
                {
                    _biCache = new List<ButtonBubbleView.ButtonItem>();
                }

                _biCache.Clear();
                _biCache.AddRange(_EvacuateButtons.Values);
                select.UpdateButtons(_biCache);
            }
        }

        /// <summary>
        /// Returns false when the troop is not in the building's trigger set or is already
        /// evacuating. Otherwise it returns true after starting the coroutine.
        /// </summary>
        public bool TryEvacuate(Troop t)
        {
            if (!_TroopInTrigger.Contains(t))
            {
                return false;
            }

            if (_AllEvacuationRoutines.ContainsKey(t))
            {
                return false;
            }

            // StartCoroutine runs CoProgress up to its first yield before Add stores the entry.
            // That is why CoProgress polls the dictionary until its own record appears.
            _AllEvacuationRoutines.Add(t,
                new ItemEvacuatingRoutine(StartCoroutine(CoProgress(t))));

            Debug.Log("Troop " + t.Data.CustomizedPortrait.CharacterName + "Is Evacuating.");

            return true;
        }

        protected IEnumerator CoProgress(Troop t)
        {
            float lasttimer = 0;
            GameObject go = EvacuationPoint;
            t.ExecuteCommand(TroopCommandEnum.STOPALLACTION);
            
            ItemEvacuatingRoutine thisRoutine = null;
            while (null == thisRoutine){
                if (_AllEvacuationRoutines.TryGetValue(t, out thisRoutine))
                { break; }
                yield return null;
            }

            // Unloading from a carrier and flagging the tent to stop happen once, before the loop.
            if (null != t.CarrierPlatform)
            { t.CarrierPlatform.UnloadPassenger(); }

            if (null != t._inTent)
            {
                t._inTent.stopTentFlag = true;
            }
            // Setting this makes later UpdateOptions calls filter the troop out.
            t._evacuatingRoutine = thisRoutine;

            while (true)
            {
                try
                {
                    if (null == go)
                    {
                        break;
                    }

                    // Steering refreshes after more than 0.5 s of accumulated frame time, which is
                    // about every 31 frames at 60 fps.
                    lasttimer += Time.deltaTime;
                    if (lasttimer > 0.5f)
                    {
                        lasttimer = 0;
                        if (null != t)
                        {
                            foreach (var item in t.Units)
                            {
                                if (null == item) { continue; }
                                // Distances are compared squared to avoid a square root. For a
                                // radius of 0.3 the threshold is 0.5, so a destination more than
                                // 0.5 away (squared 0.25) gets reset to the point.
                                float threshold = 0.2f + item.Radius;
                                
                                if (item.Agent.enabled)
                                {
                                    if ((item.Agent.destination - go.transform.position).sqrMagnitude > (threshold * threshold))
                                    {
                                        item.Agent.SetDestination(go.transform.position);
                                    }
                                }
                            }

                            // The stop command is reissued on each tick so the troop does not
                            // resume other actions while its units walk out.
                            t.ExecuteCommand(TroopCommandEnum.STOPALLACTION);
                        }
                    }

                    if (t.Units.Count < 1)
                    {
                        break;
                    }

                    // Iterates backwards because RemoveUnit shrinks t.Units during the loop.
                    for (int i = t.Units.Count - 1; i >= 0; --i)
                    {
                        if (null == t.Units[i])
                        {
                            continue;
                        }

                        // The captain is skipped while other units remain, so it leaves last.
                        if (t.Units[i].IsCaptain && t.Units.Count > 1)
                        {
                            continue;
                        }

                        {
                            float threshold = 0.2f + t.Units[i].Radius;
                            
                            if ((t.Units[i].transform.position - go.transform.position).sqrMagnitude > (threshold * threshold))
                            {
                                continue;
                            }

                            TroopUnit tu = t.Units[i];
                            if (tu.IsUnitAlive)
                            {
                                // Only living units are counted, but any removed unit sets the
                                // flag.
                                thisRoutine.EvacuatedUnitCount++;
                            }
                            if(tu.CarryingItem !=  null)
                            {
                                tu.CarryingItem.OnDrop();
                            }
                            thisRoutine.UnitEvacuatedFlag = true;
                            // The unit is detached from the troop and its removal position is
                            // announced before the network destroy.
                            t.RemoveUnit(tu, true);
                            tu.OnUnitGameObjectWillBeRemoved?.Invoke(tu.gameObject.transform.position);
                            Singleton<SWSNetworkManager>.shared.Destroy(tu.gameObject);
                        }
                    }
                }
                catch
                {
                    // Any exception ends the loop, so the record below is still removed.
                    break;
                }

                yield return new WaitForEndOfFrame();
            }

            // Removing the record lets TryEvacuate start this troop again.
            _AllEvacuationRoutines.Remove(t);
            yield return null;
        }
    }
    /// <summary>
    /// Per-troop evacuation record. UnitEvacuatedFlag turns true on the first unit removed, and
    /// EvacuatedUnitCount counts only units that were alive when removed.
    /// </summary>
    public class ItemEvacuatingRoutine
    {
        public Coroutine CoProgress;
        public bool UnitEvacuatedFlag;
        public bool CancelFlag;
        public int EvacuatedUnitCount;

        public ItemEvacuatingRoutine(Coroutine routine)
        {
            CoProgress = routine;
            UnitEvacuatedFlag = false;
            CancelFlag = false;
            EvacuatedUnitCount = 0;
        }
    }
}
