/*
 * Builds random MatchResultData records so the match result screen can be exercised without
 * playing a match. GenerateMatchResultData fills one player's record. It draws each count through
 * GetRandomValueFromPercentage, and each ID list or title tally through the pool and enum helpers.
 * The two roster generators call it once per player, assign TeamID and GroupID, flag one random
 * winning team and one random local player, then key the records by GroupID and keep them in
 * Dict_GeneratedData. The context-menu tests hand that dictionary to UI_MatchResultManager and
 * send the toggle message, and the log and show methods read back either dictionary.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Mivador.UI
{
    public class MatchResultDataTest : MonoBehaviour
    {
        [Header("Component References")]
        public UI_MatchResultManager MatchResultManager;
        public UnityEngine.UI.Text Text_DataStatus;

        [Header("Settings")]
        public int TeamCount;
        public int TeamPlayerCount;
        /// <summary>
        /// These three are read as ascending cumulative thresholds against one roll in [0,1], not
        /// as separate shares. For example, 0.1, 0.7 and 0.9 give a 10% chance of zero, 60% in
        /// range, 20% at 1 to 1.5 times the base and 10% at 1.5 to 3 times.
        /// </summary>
        public float ZeroPercentage;
        public float InRangePercentage;
        public float OverSizePercentage;
        public Vector2 OverSizeRange = new Vector2(1.5f, 3f); //基本数值的1.5~3倍
        /// <summary>
        /// The Max values are base values fed to GetRandomValueFromPercentage, so generated counts
        /// can reach three times these numbers.
        /// </summary>
        public int MaxFootmanKillCount = 400;
        public int MaxCavalryKillCount = 400;
        public int MaxHeroCount = 40;
        public int MaxKeyPointCount = 10;
        public int MaxDeadCount = 200;
        /// <summary>
        /// Unlike the other maxima, this is the exact number of titles drawn, spread over whichever
        /// title types are picked.
        /// </summary>
        public int MaxCombatTitleCount = 30;

        /// <summary>
        /// Titles listed here are removed before drawing, so they never appear in a generated
        /// CombatTitleDict.
        /// </summary>
        public List<MatchResultData.CombatTitle> CombatTitlesExceptionList = new List<MatchResultData.CombatTitle>()
        {
            MatchResultData.CombatTitle.WAR_GOD,
            MatchResultData.CombatTitle.UNRIVALLED,
            MatchResultData.CombatTitle.BRAVE,
            MatchResultData.CombatTitle.CENTURION,
            MatchResultData.CombatTitle.DAUTLESS
        };

        public int MaxItemCount = 10;
        public int MaxConstructionCount = 20;
        public int MaxSiegeMachineCount = 10;
        public int MaxCoinCount = 99999;
        public int MaxManagementTitleCount = 30;

        /// <summary>
        /// Plays the same role for ManagementTitleDict.
        /// </summary>
        public List<MatchResultData.ManagementTitle> ManagementTitlesExceptionList = new List<MatchResultData.ManagementTitle>()
        {
            MatchResultData.ManagementTitle.BUILDER_GOD,
            MatchResultData.ManagementTitle.MACHINE_CRAFTER,
            MatchResultData.ManagementTitle.BILLIONAIRE
        };

        public List<string> KeyPointIDPool = new List<string>(); //需要记录的圣殿，营地，坟墓等ID，在设计表里找

        public List<string> ItemIDPool = new List<string>(); //需要记录的物品ID，在设计表里找

        public List<string> ConstructionIDPool = new List<string>(); //需要记录的建筑ID，在设计表里找

        public List<string> SiegeMachineIDPool = new List<string>(); //需要记录的攻城器械ID，在设计表里找

        [Header("Runtime Parameters")]
        public Dictionary<int, MatchResultData> Dict_GeneratedData = new Dictionary<int, MatchResultData>(); //随机生成的数据

        protected int DebugGroupID;


        /// <summary>
        /// Rolls once and takes the first band whose threshold the roll is under. Example with base
        /// 400: a second roll of 0.25 in the in-range band gives ceil(100) = 100, and a factor of
        /// 1.2 in the first oversize band gives 480. Any roll at or past OverSizePercentage uses
        /// 1.5 to 3 times the base.
        /// </summary>
        protected int GetRandomValueFromPercentage(int max_value_in_range)
        {
            int value = max_value_in_range;
            float percentage = UnityEngine.Random.Range(0f, 1f);
            if (percentage < ZeroPercentage)
            {
                value = 0;
            }
            else if (percentage < InRangePercentage)
            {
                value = Mathf.CeilToInt(UnityEngine.Random.Range(0f, 1f) * max_value_in_range);
            }
            else if (percentage < OverSizePercentage)
            {
                value = Mathf.CeilToInt(UnityEngine.Random.Range(1f, 1.5f) * max_value_in_range);
            }
            else
            {
                value = Mathf.CeilToInt(UnityEngine.Random.Range(1.5f, 3f) * max_value_in_range);
            }
            return value;
        }

        protected List<int> GetRandomIntListByCount(int count, int max_value)
        {
            List<int> list = new List<int>();
            for (var i = 0; i < count; i++)
            {
                // Unity's integer Random.Range excludes its upper bound, which is why one is added
                // here.
                int value = UnityEngine.Random.Range(0, max_value + 1); //max_value也有机会被加进去，
                list.Add(value);
            }
            return list;
        }

        /// <summary>
        /// Picks with replacement, so duplicate IDs are expected. An empty pool gives an empty
        /// list.
        /// </summary>
        protected List<string> GetRandomIDFromPoolByCount(int count, List<string> id_pool)
        {
            List<string> list = new List<string>();
            if (id_pool == null || id_pool.Count == 0)
            {
                return list;
            }
            for (var i = 0; i < count; i++)
            {
                // The excluded upper bound of the integer Random.Range keeps the index inside the
                // pool.
                int index = UnityEngine.Random.Range(0, id_pool.Count);
                list.Add(id_pool[index]);
            }
            return list;
        }

        /// <summary>
        /// Joins one name part, or 2 to 4 parts when the first roll is above 0.5, since Range(2, 5)
        /// excludes 5. Each part is independently a simplified Chinese or an English name.
        /// </summary>
        protected string GetRandomPlayerName()
        {
            string name = string.Empty;
            float percentage = UnityEngine.Random.Range(0f, 1f);
            int length = percentage > 0.5f ? UnityEngine.Random.Range(2, 5) : 1;
            for (int i = 0; i < length; i++)
            {
                float val = UnityEngine.Random.Range(0f, 1f);
                name += val > 0.5f ? UI_Hero_RandomName.GetChinessSimplifiedName() : UI_Hero_RandomName.GetEnglishName();
            }
            return name;
        }

        /// <summary>
        /// Draws enum values with replacement, uniformly over every value of T minus the exception
        /// list. The result length always equals enum_list_count.
        /// </summary>
        protected List<T> GetRandomEnumList<T>(int enum_list_count, List<T> exception) where T : System.Enum
        {
            List<T> result = new List<T>();
            List<T> list = LORVIRA.EnumUtil.GetValues<T>().ToList();
            if (exception != null)
            {
                list = list.Except(exception).ToList();
            }
            int count = list.Count();
            for (int i = 0; i < enum_list_count; i++)
            {
                int index = UnityEngine.Random.Range(0, count);
                result.Add(list[index]);
            }
            return result;
        }

        /// <summary>
        /// Tallies the drawn values, so the counts always sum to dict_value_count and values never
        /// drawn get no key. Drawing A, B, A gives {A: 2, B: 1}.
        /// </summary>
        protected Dictionary<T, int> GetRandomEnumCountDict<T>(int dict_value_count, List<T> exception) where T : System.Enum
        {
            //决定总数
            //有exception的判断
            //符合条件的列表
            //查找列表内的index
            //获得enum的计数
            Dictionary<T, int> dict = new Dictionary<T, int>();
            List<T> enum_list = GetRandomEnumList<T>(dict_value_count, exception);
            foreach (T element in enum_list)
            {
                int count;
                if (dict.TryGetValue(element, out count))
                {
                    dict[element] = count + 1;
                }
                else
                {
                    dict.Add(element, 1);
                }
            }
            return dict;
        }

        public MatchResultData GenerateMatchResultData()
        {
            //PlayerName
            MatchResultData data = new MatchResultData
            {
                PlayerName = GetRandomPlayerName(),
                FootmanKillCount = GetRandomValueFromPercentage(MaxFootmanKillCount),
                CavalryKillCount = GetRandomValueFromPercentage(MaxCavalryKillCount)
            };

            //HeroKillGroupID
            int herokill_count = GetRandomValueFromPercentage(MaxHeroCount);
            // The number of entries is random, and each entry is a group ID from 0 up to TeamCount
            // * TeamPlayerCount inclusive.
            data.HeroKillGroupIDList = GetRandomIntListByCount(herokill_count, TeamCount * TeamPlayerCount);

            //KeyPointDataID
            int keypoint_count = GetRandomValueFromPercentage(MaxKeyPointCount);
            // If KeyPointIDPool is empty, the list stays empty whatever count was rolled; the same
            // holds for the item, construction and siege machine pools below.
            data.KeyPointDataIDList = GetRandomIDFromPoolByCount(keypoint_count, KeyPointIDPool);

            //DeadCount
            data.DeadCount = GetRandomValueFromPercentage(MaxDeadCount);

            //CombatTitle
            data.CombatTitleDict = GetRandomEnumCountDict<MatchResultData.CombatTitle>(MaxCombatTitleCount, CombatTitlesExceptionList);

            //ItemAbilityID
            int item_count = GetRandomValueFromPercentage(MaxItemCount);
            data.ItemAbilityIDList = GetRandomIDFromPoolByCount(item_count, ItemIDPool);

            //ConstructionAbilityID
            int constru_count = GetRandomValueFromPercentage(MaxConstructionCount);
            data.ConstructionAbilityIDList = GetRandomIDFromPoolByCount(constru_count, ConstructionIDPool);

            //SiegeMachineAbilityID
            int siegemachine_count = GetRandomValueFromPercentage(MaxSiegeMachineCount);
            data.SiegeMachineAbilityIDList = GetRandomIDFromPoolByCount(siegemachine_count, SiegeMachineIDPool);

            //CoinCount
            data.CoinCount = GetRandomValueFromPercentage(MaxCoinCount);

            //ManagementTitle
            data.ManagementTitleDict = GetRandomEnumCountDict<MatchResultData.ManagementTitle>(MaxManagementTitleCount, ManagementTitlesExceptionList);

            //计算战功与职能的加和
            data.UpdateCombatCalData();
            data.UpdateManagementCalData();
            return data;
        }

        /// <summary>
        /// GroupIDs follow roster order: team 0 gets 0 to team_player_count-1, team 1 the next
        /// block, and so on. With 2 teams of 3, team 1 holds groups 3, 4 and 5.
        /// </summary>
        public Dictionary<int, MatchResultData> GenerateMatchResultData_BalancedMatch(int team_count, int team_player_count)
        {
            //均衡模式显示几队，就永远是这几队。 
            Dictionary<int, MatchResultData> result = new Dictionary<int, MatchResultData>();
            List<MatchResultData> match_results = new List<MatchResultData>();

            int groupid = 0;
            // The excluded upper bound makes the winner always an existing team index, and every
            // member of that team gets IsTeamWin.
            int winningteam_id = UnityEngine.Random.Range(0, team_count);

            //生成数据
            for (int i = 0; i < team_count; i++)
            {
                //每个队伍，生成TeamPlayerCount个结果
                for (int eachteam_results_count = 0; eachteam_results_count < team_player_count; eachteam_results_count++)
                {
                    MatchResultData data = GenerateMatchResultData();
                    data.GroupID = groupid;
                    data.TeamID = i;
                    if (data.TeamID == winningteam_id)
                    {
                        data.IsTeamWin = true;
                    }
                    match_results.Add(data);
                    groupid++;
                }
            }

            //设定本地玩家
            match_results[UnityEngine.Random.Range(0, match_results.Count)].IsLocalPlayer = true;

            //最终转化为GroupID为Key的字典
            foreach (MatchResultData data in match_results)
            {
                // Dictionary.Add throws on a duplicate key; the sequential counter gives every
                // record a distinct GroupID.
                result.Add(data.GroupID, data);
            }
            //保存
            Dict_GeneratedData = result;
            return result;
        }

        /// <summary>
        /// Produces the same output shape as the balanced version, but each record draws its team
        /// and its GroupID from separate pools without replacement, so GroupIDs are shuffled across
        /// teams.
        /// </summary>
        public Dictionary<int, MatchResultData> GenerateMatchResultData_RandomGroupID(int team_count, int team_player_count)
        {
            Dictionary<int, MatchResultData> result = new Dictionary<int, MatchResultData>();

            //随机决定winner
            int winningteam_id = UnityEngine.Random.Range(0, team_count);

            //决定TeamID列表
            List<int> teamid_list = new List<int>();

            // This pool holds each team index team_player_count times; for example, 2 teams of 2
            // give [0,0,1,1]. Removing each drawn entry keeps every team at exactly
            // team_player_count members.
            for (int i = 0; i < team_count; i++)
            {
                for (int j = 0; j < team_player_count; j++)
                {
                    teamid_list.Add(i);
                }
            }

            //决定groupid列表
            List<int> groupid_list = new List<int>();
            int player_count = team_count * team_player_count;
            // The pool holds GroupIDs 0 to player_count-1, and each one is removed once drawn.
            // Every ID is used exactly once, so the Add calls below never collide.
            for (int i = 0; i < player_count; i++)
            {
                groupid_list.Add(i);
            }

            //随机生成result
            List<MatchResultData> match_results = new List<MatchResultData>();
            int groupid = 0;
            // The nested loops only fix the number of records at player_count; team and group come
            // from the pools.
            for (int i = 0; i < team_count; i++)
            {
                for (int j = 0; j < team_player_count; j++)
                {

                    int teamid_index = UnityEngine.Random.Range(0, teamid_list.Count);
                    int teamid = teamid_list[teamid_index];
                    teamid_list.RemoveAt(teamid_index);

                    int group_id_index = UnityEngine.Random.Range(0, groupid_list.Count);
                    int group_id = groupid_list[group_id_index];
                    groupid_list.RemoveAt(group_id_index);

                    MatchResultData data = GenerateMatchResultData();

                    data.GroupID = group_id;
                    data.TeamID = teamid;
                    if (data.TeamID == winningteam_id)
                    {
                        data.IsTeamWin = true;
                    }
                    match_results.Add(data);
                    groupid++;

                    Debug.Log($"Generated TeamID {teamid}, GroupID {group_id}");
                }
            }

            //设定本地玩家
            match_results[UnityEngine.Random.Range(0, match_results.Count)].IsLocalPlayer = true;

            //最终转化为GroupID为Key的字典
            foreach (MatchResultData data in match_results)
            {
                result.Add(data.GroupID, data);
            }
            //保存
            Dict_GeneratedData = result;
            return result;
        }

        /// <summary>
        /// Can be run from the component's context menu in the Inspector. It regenerates data for
        /// the configured roster, installs it in the manager and sends true to toggle the match
        /// result UI.
        /// </summary>
        [ContextMenu("Test Balanced Match")]
        public void Test_BalancedMatch()
        {
            //生成结果
            MatchResultManager.DictData.Clear();
            MatchResultManager.DictData = GenerateMatchResultData_BalancedMatch(TeamCount, TeamPlayerCount);

            //通知UI
            Share<MessageCenter>.shared.SendMessage("WM_UI_MATCH_RESULT_TOGGLE_MATCH_RESULT", true, null);
        }

        [ContextMenu("Test Random GroupID")]
        public void Test_RandomGroupID()
        {
            //生成结果
            MatchResultManager.DictData.Clear();
            MatchResultManager.DictData = GenerateMatchResultData_RandomGroupID(TeamCount, TeamPlayerCount);

            //通知UI
            Share<MessageCenter>.shared.SendMessage("WM_UI_MATCH_RESULT_TOGGLE_MATCH_RESULT", true, null);
        }

        [ContextMenu("Log GeneratedData")]
        public void Log_GeneratedData()
        {
            if (Dict_GeneratedData == null || Dict_GeneratedData.Count == 0)
            {
                Debug.Log("No Generated data.");
            }
            foreach (MatchResultData data in Dict_GeneratedData.Values)
            {
                Debug.Log(data.ToString());
            }
        }

        [ContextMenu("Log Manager Data")]
        public void Log_ManagerData()
        {
            if (MatchResultManager == null)
            {
                return;
            }
            Debug.Log("Start Log Manager Data");
            // Indexes by 0 to Count-1 instead of enumerating keys, which matches the contiguous
            // GroupIDs both generators produce.
            int count = MatchResultManager.DictData.Count;
            for (int i = 0; i < count; i++)
            {
                Debug.Log(MatchResultManager.DictData[i].ToString());
            }
        }

        /// <summary>
        /// Writes the record for groupid to Text_DataStatus, or a not-found message. Does nothing
        /// while either reference is unassigned.
        /// </summary>
        public void Show_ManagerData(int groupid)
        {
            if (MatchResultManager == null || Text_DataStatus == null)
            {
                return;
            }
            MatchResultData data;
            if (MatchResultManager.DictData.TryGetValue(groupid, out data))
            {
                Text_DataStatus.text = data.ToString();
            }
            else
            {
                Text_DataStatus.text = string.Format($"No data on GroupID: {groupid}");
            }
        }
    }
}
