using System.Collections.Generic;
using UnityEngine;
using Photon.Pun;
using Spine.Unity;

namespace Mivador.Unit
{
    /// <summary>
    /// Singleton component that maps a group ID to its troop colour and UI colour, built once in
    /// Awake from either network room data or the inspector list.
    /// </summary>
    public class TroopColorMgr : CurrentBaseT<TroopColorMgr>
    {
        [System.Serializable]
        public enum TroopUnitColorDisplayModeEnum { TroopGroupIDMode = 0, TeamMode = 1 }

        public TroopUnitColorDisplayModeEnum ColorDisplayMode = TroopUnitColorDisplayModeEnum.TroopGroupIDMode;
        public List<TroopColorData> ListColorData = new List<TroopColorData>();

        [System.NonSerialized]
        public List<TroopColorData> OrgListColorData = new List<TroopColorData>();

        // 團隊颜色设置，按照LocalTeam, AllyTeam, EnemyTeam顺序
        public List<TroopColorData> ListTeamModeColors;

        /// <summary>
        /// Keyed by GroupID; only entries with GroupID &gt;= 0 are ever stored.
        /// </summary>
        Dictionary<int, TroopColorData> _cache = new Dictionary<int, TroopColorData>();

        /// <summary>
        /// Undoes runtime edits to ListColorData by restoring the copy taken in Awake; the lookup
        /// cache is not rebuilt.
        /// </summary>
        public void ResetToDefaultColorSetting()
        {
            ListColorData.Clear();
            ListColorData.AddRange(OrgListColorData);
        }


        protected void Awake()
        {
            base.Awake();

            // Snapshot must be taken before anything else touches ListColorData so
            // ResetToDefaultColorSetting has the authored values.
            OrgListColorData.AddRange(ListColorData);

            // Computer-player colours go in first, so the player pass below can overwrite a
            // computer entry with the same GroupID.
            if (Singleton<SWSNetworkManager>.shared.CurMapInfo != null && null != NetworkListComputerColorData)
            {
                for (int i = 0; i < NetworkListComputerColorData.Count; ++i)
                {
                    _cache[NetworkListComputerColorData[i].GroupID] = NetworkListComputerColorData[i];
                }
                // Cleared after use so static data from one room is not applied again by the next
                // instance.
                NetworkListComputerColorData = null;
            }
            if (Singleton<SWSNetworkManager>.shared.CurMapInfo != null && null != NetworkListColorData)
            {
                foreach (var player in PhotonNetwork.PlayerList)
                {
                    if (Singleton<SWSNetworkManager>.shared.IsObserver(player))
                        continue;
                    // A player is skipped if either property is missing (-1) or the colour index
                    // is outside NetworkListColorData.
                    int selectColor = Singleton<SWSNetworkManager>.shared.GetPlayerIntProperties(player, "Player_TeamColor_In_Room", -1);
                    int groupID = Singleton<SWSNetworkManager>.shared.GetPlayerIntProperties(player, "Player_GroupID", -1);
                    if (selectColor >= 0 && selectColor < NetworkListColorData.Count && groupID >= 0)
                    {
                        var groupData = new TroopColorData();
                        groupData.GroupID = groupID;
                        groupData.GroupColor = NetworkListColorData[selectColor].GroupColor;
                        groupData.GroupUIColor = NetworkListColorData[selectColor].GroupUIColor;
                        // Marks this palette entry as taken so the automatic pass below skips it.
                        NetworkListColorData[selectColor].GroupID = -1;
                        _cache[groupData.GroupID] = groupData;
                    }
                }
                // Remaining unclaimed palette entries get the lowest free group IDs. Example:
                // players hold IDs 0 and 2, so two free entries become 1 and 3.
                int automaticId = 0;
                for (int i = 0; i < NetworkListColorData.Count; ++i)
                {
                    TroopColorData d = NetworkListColorData[i];
                    if (d.GroupID < 0)
                        continue;
                    // Stops the search after 100 taken IDs; the entry is then left out of the
                    // cache instead of looping on.
                    int guardCounter = 0;
                    while (_cache.ContainsKey(automaticId))
                    {
                        automaticId++;
                        guardCounter++;
                        if (guardCounter >= 100)
                            break;
                    }
                    if (guardCounter < 100)
                    {
                        // This rewrites GroupID on the shared static palette entry itself, not on
                        // a copy.
                        d.GroupID = automaticId;
                        automaticId++;
                        _cache[d.GroupID] = d;
                    }
                }
            }
            else
            {
                // Offline or non-network path: inspector entries with a negative GroupID are
                // ignored.
                for (int i = 0; i < ListColorData.Count; ++i)
                {
                    TroopColorData d = ListColorData[i];
                    if (d.GroupID >= 0)
                        _cache[d.GroupID] = d;
                }
            }
            // Always cleared, also when no map info was present and the list went unused.
            NetworkListColorData = null;
        }


        public static List<TroopColorData> NetworkListColorData = null;
        public static List<TroopColorData> NetworkListComputerColorData = null;

        public void OnEnable()
        {
        }

        private void Update()
        {
            // Debug keys switch between per-group colours (F11) and local/ally/enemy team colours
            // (F10).
            if (Input.GetKeyDown(KeyCode.F11))
                ColorDisplayMode = TroopUnitColorDisplayModeEnum.TroopGroupIDMode;
            if (Input.GetKeyDown(KeyCode.F10))
                ColorDisplayMode = TroopUnitColorDisplayModeEnum.TeamMode;
        }


        public bool ContainTroopColor(int groupID)
        {
            return _cache.ContainsKey(groupID);
        }


        /// <summary>
        /// In team mode the result depends on the local player: own group, same team, or any other
        /// group. Needs at least three team colours, else it falls back to group colours.
        /// </summary>
        public Color TroopColor(int groupID)
        {
            if(ColorDisplayMode == TroopUnitColorDisplayModeEnum.TeamMode && ListTeamModeColors.Count >= 3)
            {
                if (groupID == Singleton<SWSNetworkManager>.shared.LocalPlayerGroupID)
                    return ListTeamModeColors[0].GroupColor;
                else if(TroopTeamMgr.GetTeamByGroupID(Singleton<SWSNetworkManager>.shared.LocalPlayerGroupID) == TroopTeamMgr.GetTeamByGroupID(groupID))
                    return ListTeamModeColors[1].GroupColor;
                return ListTeamModeColors[2].GroupColor;
            }

            if (groupID >= 0)
            {
                if (_cache.ContainsKey(groupID))
                    return _cache[groupID].GroupColor;
            }

            // White for negative or unknown group IDs.
            return Color.white;
        }


        public Color TroopColorUI(int groupID)
        {
            return TroopColorUI(groupID, Color.white);
        }


        /// <summary>
        /// Unlike TroopColor, this ignores the team display mode.
        /// </summary>
        public Color TroopColorUI(int groupID, Color fallBack)
        {
            if (groupID >= 0)
            {
                if (_cache.ContainsKey(groupID))
                    return _cache[groupID].GroupUIColor;
            }

            return fallBack;
        }
    }

    [System.Serializable]
    public class TroopColorData
    {
        public int GroupID;
        public Color GroupColor;
        public Color GroupUIColor;
    }

    [System.Serializable]
    public class TroopColorDataJson
    {
        public int GroupID;
        public Vector3Int GroupColor;
        public Vector3Int GroupUIColor;

        /// <summary>
        /// Converts 0-255 integer channels to 0-1 floats with full alpha. Example: (255, 128, 0)
        /// becomes about (1, 0.502, 0, 1).
        /// </summary>
        public static implicit operator TroopColorData(TroopColorDataJson src)
        {
            TroopColorData colorData = new TroopColorData();
            colorData.GroupID = src.GroupID;
            colorData.GroupColor = new Color(((float)src.GroupColor.x) / 255, src.GroupColor.y / 255.0f, src.GroupColor.z / 255.0f, 1);
            colorData.GroupUIColor = new Color(src.GroupUIColor.x / 255.0f, src.GroupUIColor.y / 255.0f, src.GroupUIColor.z / 255.0f, 1);
            return colorData;
        }
    }
}
