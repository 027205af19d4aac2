/*
 * Maps troop group IDs to teams and answers team queries for the rest of the game. The inspector
 * list ListTroopGroupTeam is the source. In multiplayer, Awake first overwrites or extends that
 * list with each non-observer player's group and team from Photon player properties.
 * UpdateTeamData rebuilds three structures from the list: a group-to-team dictionary, a
 * team-to-groups dictionary and a 16-entry array cache. Every reader rebuilds them lazily when
 * _Init is false, and groups below TotalGroupCount that have no list entry fall into a team with
 * their own ID.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Mivador
{
    /// <summary>
    /// 创建部队组对应团队资讯
    /// </summary>
    public class TroopTeamMgr : CurrentBaseT<TroopTeamMgr>
    {
        /// <summary>
        /// One group-to-team assignment; if two entries share a GroupID, the later one decides the
        /// group's team in lookups.
        /// </summary>
        [Serializable]
        public class ItemTroopGroupTeam
        {
            [Header("部队组")]
            public int GroupID;
            [Header("该组所属阵营")]
            public int GroupTeam;

            public ItemTroopGroupTeam() { }
            public ItemTroopGroupTeam(int GID, int GTeam)
            {
                GroupID = GID;
                GroupTeam = GTeam;
            }
        }

        [Serializable]
        public class ItemTroopGroupName
        {
            [Header("部队组")]
            public int GroupID;
            [Header("组名称")]
            public string GroupName;
        }

        public List<ItemTroopGroupTeam> ListTroopGroupTeam;
        public List<ItemTroopGroupName> ListTroopGroupName;
        /// <summary>
        /// Setting this true makes the next Update rebuild the team data once and clear the flag.
        /// </summary>
        public bool UpdateTeamValue = false;

        //key:GroupTeam;  value:List<GroupID>
        private Dictionary<int, HashSet<int>> _DictAllGroupInTeam;
        // key: GroupID, value: GroupTeam
        private Dictionary<int, int> _DictTeamOfGroup;
        /// <summary>
        /// False means the lookup tables are stale and must be rebuilt before any read.
        /// </summary>
        private bool _Init = false;
        protected void Awake()
        {
            // 联机模式走这里 玩家阵营指派
            if (SWSNetworkManager.shared.IsMultiPlayers)
            {
                // Group-to-team pairs taken from the room's players; matched entries are removed
                // so that only new groups are appended afterwards.
                Dictionary<int, int> temp =  new Dictionary<int, int>();
                foreach (Photon.Realtime.Player p in Photon.Pun.PhotonNetwork.PlayerList)
                {
                    if (SWSNetworkManager.shared.IsObserver(p) == false) 
                    {
                        int groupID = SWSNetworkManager.shared.GetPlayerGroupIDFromCustomProperties(p);
                        temp[groupID] = SWSNetworkManager.shared.GetPlayerTeamFromProperties(p);
                        m_dictMultiplayer[groupID] = SWSNetworkManager.shared.GetPlayerTeamFromProperties(p); 
                        // Only non-negative group IDs are recorded as network players, although
                        // negative ones still enter both dictionaries.
                        if (groupID >= 0) 
                        { 
                            NetworkPlayerSet.Add(groupID); 
                        }
                    }
                }

                // 重建团队信息

                foreach (var item in ListTroopGroupTeam)
                {
                    if (temp.ContainsKey(item.GroupID)) 
                    { 
                        item.GroupTeam = temp[item.GroupID];
                        temp.Remove(item.GroupID);
                    }
                }

                foreach (var item in temp)
                {
                    ItemTroopGroupTeam newTeamInfo = new ItemTroopGroupTeam();
                    newTeamInfo.GroupID = item.Key;
                    newTeamInfo.GroupTeam = item.Value;
                    ListTroopGroupTeam.Add(newTeamInfo);
                }


            }


            // Runs after the list has been rebuilt from the room's players.
            base.Awake();


        }

        // update GroupID to TeamID map
        public void UpdateTeamData()
        {
            // The rebuild starts by marking every cached slot -1, so a slot that ends up with no
            // group reads as having no team.
            for (int i = m_GroupID2TeamID.Length - 1; i >= 0; --i) 
            {
                m_GroupID2TeamID[i] = -1;
            }
            _DictTeamOfGroup = new Dictionary<int, int>();
            _DictAllGroupInTeam = new Dictionary<int, HashSet<int>>();
            foreach (var item in ListTroopGroupTeam)
            {
                // 每个组只属一个团队
                _DictTeamOfGroup[item.GroupID] = item.GroupTeam;

                if (_DictAllGroupInTeam.ContainsKey(item.GroupTeam) == false)
                {
                    _DictAllGroupInTeam.Add(item.GroupTeam, new HashSet<int>());
                }
                _DictAllGroupInTeam[item.GroupTeam].Add(item.GroupID);
            }

            // 其他没有一各团队组 默认属于自己
            for (int i = 0; i < TotalGroupCount; ++i)
            {
                // Example: with TotalGroupCount 6 and a list that maps only group 1 to team 0,
                // groups 0 and 2 to 5 get teams 0, 2, 3, 4 and 5, so group 0 shares team 0 with
                // group 1; in multiplayer a team from the room's player properties replaces the
                // group's own ID.
                if (_DictTeamOfGroup.ContainsKey(i) == false)
                {
                    int myID = i, myTeam = i;

                    // 队伍ID重新指派
                    if (SWSNetworkManager.shared.IsMultiPlayers && m_dictMultiplayer.TryGetValue(myID , out int value))
                    {
                        myTeam = value;
                    }

                    _DictTeamOfGroup.Add(myID, myTeam);// group id 跟 group team id不能重复

                    if (_DictAllGroupInTeam.ContainsKey(myTeam) == false)
                    {
                        _DictAllGroupInTeam[myTeam] = new HashSet<int>();
                    }
                    _DictAllGroupInTeam[myTeam].Add(myID);
                }
            }

            //// 删除没有GroupID的阵营
            List<int> needRemoveGroupTeam = new List<int>();
            foreach (var item in _DictAllGroupInTeam)
            {
                if (item.Value == null)
                {
                    needRemoveGroupTeam.Add(item.Key);
                }
                else if (item.Value.Count == 0)
                {
                    needRemoveGroupTeam.Add(item.Key);
                }
            }

            foreach (var item in needRemoveGroupTeam)
            {
                _DictAllGroupInTeam.Remove(item);
            }

            _Init = true;

            // 快取前 16 个Group 对应的队伍ID
            foreach (var kvp in _DictTeamOfGroup)
            {
                // Only groups 0 to 15 are cached; all others are looked up in the dictionary.
                if(kvp.Key >= 0 && kvp.Key < m_GroupID2TeamID.Length)
                {
                    m_GroupID2TeamID[kvp.Key] = kvp.Value;
                }
            }
        }

        /// <summary>
        /// With no current instance, every group counts as its own team.
        /// </summary>
        public static int GetTeamByGroupID(int GroupID)
        {
            if (current == null) { return GroupID; }
            return current._GetTeamByGroupID(GroupID);
        }
        /// <summary>
        /// 检查两个组是否属于同一阵营
        /// </summary>
        /// <param name="groupA"></param>
        /// <param name="groupB"></param>
        /// <returns>当任一成员无法对应阵营时返回 false。(一般不应该出现这个情况)</returns>
        public static bool InSameTeam(int groupA,int groupB)
        {
            // With no current instance, any two groups count as allies; a negative group, or one
            // with no team, is never in the same team as anything.
            if (current == null) { return true; }
            if(groupA < 0 || groupB < 0) { return false; }

            int teamA = current._GetTeamByGroupID(groupA);
            int teamB = current._GetTeamByGroupID(groupB);
            if(teamA < 0 || teamB < 0) { return false; }

            return  teamA == teamB;
        }

        /// <summary>
        /// Grows when _GetTeamByGroupID sees a larger ID, which also forces a rebuild.
        /// </summary>
        public int TotalGroupCount = 6;

        /// <summary>
        /// Group-to-team pairs read from the room's players in Awake; in multiplayer they take
        /// precedence over default and explicitly set teams.
        /// </summary>
        private Dictionary<int, int> m_dictMultiplayer = new Dictionary<int, int>();
        public HashSet<int> NetworkPlayerSet = new HashSet<int>();
        /// <summary>
        /// Example: with TotalGroupCount 6, asking for group 8 raises the count to 9 and rebuilds,
        /// so groups 6 to 8 get default teams and the cache returns 8 unless group 8 has a list
        /// entry.
        /// </summary>
        public int _GetTeamByGroupID(int GroupID)
        {
            if (GroupID >= TotalGroupCount)
            {
                TotalGroupCount = GroupID + 1;
                _Init = false;
            }
            if (_Init == false)
            {
                UpdateTeamData();
            }

            if (GroupID >= 0 && GroupID < m_GroupID2TeamID.Length)
            {
                return m_GroupID2TeamID[GroupID];
            }

            // Reached for negative IDs and for IDs of 16 or more; an unknown group gives -1.
            if (_DictTeamOfGroup.TryGetValue(GroupID, out int teamId))
            {
                return teamId;
            }
            return -1;
        }

        public static HashSet<int> GetAllGroupsInTeam(int TeamID)
        {
            if (current == null) { return null; }
            return current._GetAllGroupsInTeam(TeamID);
        }

        public HashSet<int> _GetAllGroupsInTeam(int TeamID)
        {
            if(_Init == false)
            {
                UpdateTeamData();
            }
            // Returns the stored set itself, so changes to it alter the manager's data until the
            // next rebuild.
            if (_DictAllGroupInTeam.TryGetValue(TeamID, out HashSet<int> groupIndexes))
            {
                return groupIndexes;
            }
            return null;
        }

        /// <summary>
        /// 获取所有的阵营
        /// </summary>
        /// <returns></returns>
        public HashSet<int> GetAllTeams()
        {
            if (_Init == false)
            {
                UpdateTeamData();
            }
            
            // A copy of the team keys, so callers cannot change the stored dictionary through it.
            HashSet<int> teams = new HashSet<int>(_DictAllGroupInTeam.Keys);
            return teams;
        }



        private int[] m_GroupID2TeamID = new int[16];
         

        void Update()
        {
            if (UpdateTeamValue)
            {
                UpdateTeamValue = false;
                UpdateTeamData();
            }
        }

        /// <summary>
        /// 给某个部队组设置阵营
        /// </summary>
        /// <param name="GroupID">部队组ID</param>
        /// <param name="TeamID">阵营ID</param>
        public void SetTroopGroupTeam(int GroupID, int TeamID)
        {
            // In multiplayer, a group owned by a room player keeps the team from its player
            // properties, whatever TeamID is passed.
            if (SWSNetworkManager.shared.IsMultiPlayers && m_dictMultiplayer.TryGetValue(GroupID, out int value))
            {
                TeamID = value;
            }
            bool bExist = false;
            // Updates every entry with this GroupID, appends one if none exists, then rebuilds at
            // once.
            for (int i = 0; i < ListTroopGroupTeam.Count; ++i)
            {
                if (ListTroopGroupTeam[i].GroupID == GroupID)
                {
                    bExist = true;
                    ListTroopGroupTeam[i].GroupTeam = TeamID;
                }
            }
            if (false == bExist)
            {
                ListTroopGroupTeam.Add(new ItemTroopGroupTeam(GroupID, TeamID));
            }
            UpdateTeamData();
        }
        public void ResettAllTeam()
        { 
            // After clearing, each group falls back to its own ID as its team, or to its room
            // player's team in multiplayer.
            ListTroopGroupTeam.Clear();
            UpdateTeamData();
        }
        public List<ItemTroopGroupTeam> GetAllTeamInfo()
        {
            List<ItemTroopGroupTeam> tmpList = new List<ItemTroopGroupTeam>();
            foreach (ItemTroopGroupTeam item in ListTroopGroupTeam)
            {
                // Copies each entry so callers cannot change the stored assignments.
                tmpList.Add(new ItemTroopGroupTeam(item.GroupID, item.GroupTeam));
            }
            return tmpList;
        } 
    }
}
