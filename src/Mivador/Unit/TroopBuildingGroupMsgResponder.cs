/*
 * Listens on the shared MessageCenter for the four building-group messages (destroyed, under
 * attack, climb-up, ladder). When a message names the watched WallGroupID and its flag is on, it
 * activates or deactivates objects from ListActivateGo. It registers in Awake and unregisters in
 * OnDestroy. A latch limits this to one time per instance: after the first effective Activate,
 * every later message is ignored. With bActivate false, or AllOrOne2 set to ALL, every listed
 * object is set; otherwise one object is picked at random.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Mivador.Unit
{
    public class TroopBuildingGroupMsgResponder : MonoBehaviour
    {
        public enum CollectionEnum
        {
            ALL,
            RandomlySelectOneFromList
        }

        [Header("被监控城墙组 ID")]
        public string WallGroupID;

        [Header("监控城墙(包括城门)被摧毁消息")]
        public bool MsgWallDestroyed;

        [Header("监控城墙(包括城门)被攻击消息")]
        public bool MsgWallUnderAttack;

        [Header("监控攻方登上城墙消息")]
        public bool MsgWallClimbup;

        [Header("监控攻方架设云梯消息")]
        public bool MsgWallLadder;

        [Header("随机激活列表。ActivateGo会自动加入到该列表中")]
        public List<GameObject> ListActivateGo = new List<GameObject>();

        [Header("[建议使用 ListActivateGo]监控到以上任意消息触发时， 激活ActivateGo对象")]
        public GameObject ActivateGo;

        [Header("ListActivateGo 中 随机选择一个还是全部")]
        public CollectionEnum AllOrOne2 = CollectionEnum.RandomlySelectOneFromList;

        [Header(" bActivate 为true, 激活ListActivateGo, false 全部反激活 ")]
        public bool bActivate = true;

        /// <summary>
        /// Latch set by the first Activate call that finds a non-empty list; nothing clears it.
        /// </summary>
        private bool _bOnceTrigger;

        public void Awake()
        {
            // The single ActivateGo is merged into the list so Activate only has to handle the
            // list.
            if (ActivateGo != null)
            {
                ListActivateGo.Add(ActivateGo);
            }

            Share<MessageCenter>.shared.Register(this);
        }

        public void OnDestroy()
        {
            Share<MessageCenter>.shared.UnRegister(this);
        }

        private void Activate()
        {
            // An empty list returns before the latch is set, so a later message can still act if
            // objects are added to the public list in the meantime.
            if (ListActivateGo.Count == 0)
            {
                return;
            }

            if (_bOnceTrigger)
            {
                return;
            }

            _bOnceTrigger = true;
            // The integer overload of Random.Range excludes its upper bound, so the index is
            // always valid; for example, with 3 objects it is 0, 1 or 2.
            int index = UnityEngine.Random.Range(0, ListActivateGo.Count);
            // Deactivation always covers the whole list whatever AllOrOne2 says, so the random
            // pick applies only when activating.
            if (AllOrOne2 == CollectionEnum.ALL || !bActivate)
            {
                foreach (GameObject item in ListActivateGo)
                {
                    item.SetActive(bActivate);
                }
            }
            else
            {
                ListActivateGo[index].SetActive(bActivate);
            }
        }

        /// <summary>
        /// The four handlers apply the same group filter and differ only in their message and the
        /// flag they check; exceptions inside them are swallowed.
        /// </summary>
        [OnMessage("WM.TroopBuildingGroup.Destroyed")]
        private void OnMsg1(object w, object l)
        {
            try
            {
                // w carries the sender's group ID. A non-string or empty value, or an unset
                // WallGroupID, makes the message be ignored.
                string groupID = w as string;
                if (string.IsNullOrEmpty(WallGroupID) || string.IsNullOrEmpty(groupID) || !(groupID == WallGroupID))
                {
                    return;
                }

                if (MsgWallDestroyed)
                {
                    Activate();
                }
            }
            catch
            {
            }
        }

        [OnMessage("WM.TroopBuildingGroup.UnderAttack")]
        private void OnMsg2(object w, object l)
        {
            try
            {
                string groupID = w as string;
                if (string.IsNullOrEmpty(WallGroupID) || string.IsNullOrEmpty(groupID) || !(groupID == WallGroupID))
                {
                    return;
                }

                if (MsgWallUnderAttack)
                {
                    Activate();
                }
            }
            catch
            {
            }
        }

        [OnMessage("WM.TroopBuildingGroup.Climbup")]
        private void OnMsg3(object w, object l)
        {
            try
            {
                string groupID = w as string;
                if (string.IsNullOrEmpty(WallGroupID) || string.IsNullOrEmpty(groupID) || !(groupID == WallGroupID))
                {
                    return;
                }

                if (MsgWallClimbup)
                {
                    Activate();
                }
            }
            catch
            {
            }
        }

        [OnMessage("WM.TroopBuildingGroup.Ladder")]
        private void OnMsg4(object w, object l)
        {
            try
            {
                string groupID = w as string;
                if (string.IsNullOrEmpty(WallGroupID) || string.IsNullOrEmpty(groupID) || !(groupID == WallGroupID))
                {
                    return;
                }

                if (MsgWallLadder)
                {
                    Activate();
                }
            }
            catch
            {
            }
        }
    }
}
