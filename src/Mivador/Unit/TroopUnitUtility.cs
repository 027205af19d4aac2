/*
 * Holds the troop save record, group checks, the experience split when a kill happens, and a
 * per-unit buff tracker. GiveExpToNearbyTroops builds player group IDs from Photon player
 * properties, or just group 0 in single player, then splits the scaled experience between the main
 * troop and nearby player troops of other teams. TroopUnitBuffMgrMB times each buff and
 * reference-counts buff types by string. It shows a visual effect when a type's count goes from
 * zero to one and removes it when the count falls back to zero, using RPCs to all clients in
 * multiplayer.
 */
using Photon.Pun;
using Photon.Realtime;
using System.Collections.Generic;
using UnityEngine;

namespace Mivador.Unit
{
    [System.Serializable]
    public class TroopUnitSaveData
    {
        public int UnitCurrentHP;
        public SerializationDictionary<string, string> DictProperties = new SerializationDictionary<string, string>();
    }

    /// <summary>
    /// Its static sets are shared scratch space, so the helpers are not re-entrant and each call
    /// replaces what an earlier call left.
    /// </summary>
    public class TroopUnitUtility
    {
        private static HashSet<Troop> hashTroops = new HashSet<Troop>();
        private static HashSet<Troop> hashalliesTroops = new HashSet<Troop>();
        /// <summary>
        /// Filled by IsPlayerGroup and by GiveExpToNearbyTroops, so IsPlayerGroup with refreshCache
        /// false reads whichever call filled it last.
        /// </summary>
        private static HashSet<int> hashAllPlayerID = new HashSet<int>();

        /// <summary>
        /// tu1 和 tu2 是否屬於同一個陣營
        /// </summary>
        /// <param name="tu1"></param>
        /// <param name="tu2"></param>
        /// <returns></returns>
        public static bool IsSameGroup(TroopUnit tu1, TroopUnit tu2)
        {
            if (tu1 == null || tu2 == null) { return false; }
            if (tu1.ParentTroop == null || tu2.ParentTroop == null) { return false; }
            return tu1.ParentTroop.GroupID == tu2.ParentTroop.GroupID;
        }

        /// <summary>
        /// tu1 和 tu2 是否屬於不同陣營
        /// </summary>
        /// <param name="tu1"></param>
        /// <param name="tu2"></param>
        /// <returns></returns>
        public static bool IsDifferentGroup(TroopUnit tu1, TroopUnit tu2)
        {
            // A null unit or troop gives false here too, so this is not the negation of
            // IsSameGroup.
            if (tu1 == null || tu2 == null) { return false; }
            if (tu1.ParentTroop == null || tu2.ParentTroop == null) { return false; }
            return tu1.ParentTroop.GroupID != tu2.ParentTroop.GroupID;
        }

        public static bool IsPlayerGroup(int groupID, bool refreshCache = true)
        {
            if (refreshCache)
            {
                hashAllPlayerID.Clear();
                if (!Singleton<SWSNetworkManager>.shared.IsSinglePlayer)
                {
                    foreach (var player in PhotonNetwork.PlayerList)
                    {
                        // The cast expects every player to have an int "Player_GroupID" custom
                        // property.
                        hashAllPlayerID.Add((int)player.CustomProperties["Player_GroupID"]);
                    }
                }
                else
                {
                    // Single player treats group 0 as the only player group.
                    hashAllPlayerID.Add(0);
                }
            }
            return hashAllPlayerID.Contains(groupID);
        }

        public static void GiveExpToNearbyTroops(Vector3 pos, int groupID, bool includeAllies, Troop troopMain, int totalExp)
        {
            // disable exp share
            if (!GameUtility.EnableExpShare)
            {
                // With sharing off, the main troop gets the full unscaled amount, with no boost
                // rate and no team or player-group checks.
                if (troopMain != null)
                {
                    troopMain.GainExp(totalExp);
                }
                return;
            }

            // Troops on groupID's team are the allies below and get nothing, while other teams
            // share the reward.
            int team = TroopTeamMgr.GetTeamByGroupID(groupID);
            if (troopMain != null)
            {
                // Experience goes to the operating troop, not the one it controls.
                if (troopMain.Operator != null) { troopMain = troopMain.Operator; }
                // Returns with nobody rewarded when the main troop is on groupID's team.
                if (TroopTeamMgr.GetTeamByGroupID(troopMain.GroupID) == team) { return; }
            }

            float range = GameUtility.ExpShareRange;
            float percent = GameUtility.ExpSharePercentage;
            float[] rates = GameUtility.ExpBoostRate;
            // The search is a sphere of radius range around pos, limited to the four listed combat
            // unit types.
            var units = Singleton<TroopUnitMgr>.shared.NearestUnits(pos, new Vector2(0f, range), Vector2.zero, includeAllies,
                TroopUnitMgr.DetectTypeEnum.Sphere, TroopUnit.TroopUnitTypeEnum.MELEE | TroopUnit.TroopUnitTypeEnum.HEAVY | TroopUnit.TroopUnitTypeEnum.RANGE | TroopUnit.TroopUnitTypeEnum.RANGEMELEE);
            hashTroops.Clear();
            hashalliesTroops.Clear();
            hashAllPlayerID.Clear();

            if (!Singleton<SWSNetworkManager>.shared.IsSinglePlayer)
            {
                foreach (var player in PhotonNetwork.PlayerList)
                {
                    hashAllPlayerID.Add((int)player.CustomProperties["Player_GroupID"]);
                }
            }
            else
            {
                hashAllPlayerID.Add(0);
            }

            if (troopMain != null)
            {
                // A main troop outside the player groups keeps no share, and its part is lost in
                // the final step.
                if (!hashAllPlayerID.Contains(troopMain.GroupID))
                {
                    troopMain = null;
                }
            }

            foreach (var unit in units)
            {
                if (unit == null) { continue; }
                if (!unit.IsUnitAlive) { continue; }
                // Only units in player groups are counted, whether as allies or as receivers.
                if (!hashAllPlayerID.Contains(unit.GroupID)) { continue; }

                var troop = unit.ParentTroop;
                if (troop != null && troop.Operator != null)
                {
                    troop = troop.Operator;
                }

                // The hash sets count each troop once, however many of its units are in range.
                if (TroopTeamMgr.GetTeamByGroupID(unit.GroupID) == team)
                {
                    // 隊友
                    hashalliesTroops.Add(troop);
                }
                else
                {
                    // 敵人
                    hashTroops.Add(troop);
                }
            }
            // The main troop takes its share at the end, so it is removed here to stop it also
            // taking an equal part.
            if (hashTroops.Contains(troopMain))
            {
                hashTroops.Remove(troopMain);
            }
            // The number of distinct allied troops picks the boost rate, capped at the last entry;
            // with rates {1, 1.2, 1.5}, five allies use 1.5.
            float exprate = rates[Mathf.Min(hashalliesTroops.Count, rates.Length - 1)];
            totalExp = Mathf.FloorToInt(totalExp * exprate);
            // percent is the share for the other troops. Example: 100 exp at rate 1.2 gives 120,
            // and with percent 0.25 the main troop gets 90, leaving 30.
            int expForMainTroop = Mathf.FloorToInt(totalExp * (1f - percent));
            totalExp -= expForMainTroop;

            if (hashTroops.Count > 0)
            {
                // Integer division: 30 split among 4 troops gives 7 each, and the leftover 2 goes
                // to the main troop, so it gets 92.
                int expForEachTroop = totalExp / hashTroops.Count;
                foreach (var troop in hashTroops)
                {
                    troop.GainExp(expForEachTroop);
                    totalExp = totalExp - expForEachTroop;
                }
            }
            // With no other troops in range, the main troop gets the whole scaled amount.
            expForMainTroop = expForMainTroop + totalExp;
            if (troopMain != null)
            {
                troopMain.GainExp(expForMainTroop);
            }
        }
    }

    /// <summary>
    /// AddBuff needs TargetingUnit set first, since both it and Update use it without a null check.
    /// </summary>
    public class TroopUnitBuffMgrMB : MonoBehaviour
    {
        protected class InternalBuffItem
        {
            public IBuff Buff;
            public float Timer;
        }

        public TroopUnit TargetingUnit { get; set; }

        /// <summary>
        /// Active buffs, each with the seconds it has run.
        /// </summary>
        protected List<InternalBuffItem> m_ListBuff = new List<InternalBuffItem>();
        /// <summary>
        /// How many active buffs share each BuffType, used to show a type's effect only once.
        /// </summary>
        protected Dictionary<string, int> m_DictBuffType = new Dictionary<string, int>();
        /// <summary>
        /// The running visual effect for each BuffType.
        /// </summary>
        protected Dictionary<string, ParticleAttachHelper> m_dicts = new Dictionary<string, ParticleAttachHelper>();

        public void AddBuff(IBuff buff)
        {
            if (buff == null) { return; }
            // Buffs on a dead unit are dropped without any call to OnActive.
            if (!TargetingUnit.IsUnitAlive) { return; }
            var item = new InternalBuffItem()
            {
                Buff = buff,
                Timer = 0f
            };
            m_ListBuff.Add(item);
            // Enabling the component turns Update back on after it switched itself off while
            // empty.
            this.enabled = true;
            buff.OnActive(TargetingUnit, true);
            InternalHandleBufftypeCount(buff, +1);
        }

        public void Update()
        {
            int i = 0;
            while (i < m_ListBuff.Count)
            {
                var buff = m_ListBuff[i];

                // remove if buff is timeout
                if ((buff.Timer >= buff.Buff.BuffDuration) || !TargetingUnit.IsUnitAlive)
                {
                    // Errors from deactivation are swallowed so one bad buff cannot stop cleanup
                    // or leave its type count too high.
                    try
                    {
                        buff.Buff.OnActive(TargetingUnit, false);
                    }
                    catch { }
                    InternalHandleBufftypeCount(buff.Buff, -1);
                    m_ListBuff.RemoveAt(i);
                    // The index stays put because RemoveAt shifts the next buff into slot i.
                    continue;
                }

                // The timer is checked before it grows, so a buff ends on the first frame after it
                // reaches its duration; a zero duration ends on the first Update.
                buff.Timer += Time.deltaTime;
                ++i;
            }

            // disable self if there's no buff
            if (m_ListBuff.Count == 0)
            {
                // A disabled component costs nothing per frame until AddBuff enables it again.
                this.enabled = false;
            }
        }

        // 增加了一個 BuffType
        public void OnBuffTypeAdded(string buffType)
        {
            // 在場景中生成 VisualEffect
            var vse = Resources.Load<GameObject>("Game/VisualEffect/" + buffType);
            // Types without a prefab under Game/VisualEffect get no effect, and nothing is stored
            // for them.
            if (null == vse) { return; }
            ParticleAttachHelper helper;
            // Any effect already stored for the type is stopped first, so each type has at most
            // one.
            if (m_dicts.TryGetValue(buffType, out helper))
            {
                helper.StopVisualEffect();
                m_dicts.Remove(buffType);
            }
            helper = new ParticleAttachHelper(vse.GetComponent<VisualEffectDescription>());
            helper.AttachVisualEffect(this.TargetingUnit.gameObject, vse);
            m_dicts[buffType] = helper;
        }

        // 移除了一個 BuffType
        public void OnBuffTypeRemoved(string buffType)
        {
            ParticleAttachHelper helper;
            if (m_dicts.TryGetValue(buffType, out helper))
            {
                helper.StopVisualEffect();
                m_dicts.Remove(buffType);
            }
        }

        protected void Internal_OnBuffTypeAdded(string buffType)
        {
            if (Singleton<SWSNetworkManager>.shared.IsSinglePlayer)
            {
                OnBuffTypeAdded(buffType);
            }
            else
            {
                // RpcTarget.All includes the sender, so in multiplayer the local effect also comes
                // through this RPC.
                TargetingUnit.m_view.RPC("Internal_PunRpcOnBuffTypeAdded", RpcTarget.All, buffType);
            }
        }

        protected void Internal_OnBuffTypeRemoved(string buffType)
        {
            if (Singleton<SWSNetworkManager>.shared.IsSinglePlayer)
            {
                OnBuffTypeRemoved(buffType);
            }
            else
            {
                TargetingUnit.m_view.RPC("Internal_PunRpcOnBuffTypeRemoved", RpcTarget.All, buffType);
            }
        }

        /// <summary>
        /// count is +1 or -1. A null or empty BuffType, or a count of zero, changes nothing.
        /// </summary>
        protected void InternalHandleBufftypeCount(IBuff buff, int count)
        {
            if (buff == null || string.IsNullOrEmpty(buff.BuffType)) { return; }
            if (count == 0) { return; }
            if (count > 0)
            {
                // 增加 count
                bool existed = m_DictBuffType.TryGetValue(buff.BuffType, out int beforeCount);
                m_DictBuffType[buff.BuffType] = existed ? (beforeCount + count) : count;
                // Only the first buff of a type starts its effect; a second buff of the same type
                // just raises the count to 2.
                if (!existed)
                {
                    // 之前不存在 => 現在被增加了
                    Internal_OnBuffTypeAdded(buff.BuffType);
                }
                return;
            }
            // 減少 count
            {
                bool existed = m_DictBuffType.TryGetValue(buff.BuffType, out int afterCount);
                // Removing a type that was never counted does nothing, so the count cannot go
                // below zero.
                if (!existed) { return; }
                afterCount = afterCount + count;
                // The effect is removed only when the last buff of that type ends.
                if (afterCount <= 0)
                {
                    // 之前存在 => 現在被刪掉了
                    Internal_OnBuffTypeRemoved(buff.BuffType);
                    m_DictBuffType.Remove(buff.BuffType);
                    return;
                }
                m_DictBuffType[buff.BuffType] = afterCount;
            }
        }
    }
}
