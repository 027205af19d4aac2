/*
 * Holds one troop's saved custom AI: navigation sets, ability sets and Resources paths of extra
 * controllers, which MapEditAIInitializer turns into runtime objects. New sets receive a random
 * prefixed ID that is unique within their own list. Duplicate produces a copy whose set lists can
 * be edited without touching the original's. GetTestData assembles a small sample by hand.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Mivador
{
    [Serializable]
    public class MapEditTroopAISaveData
    {
        public string AIID = "";
        public string AIName = "";
        public List<MapEditAIUnitSetSaveData> ListAISets = new List<MapEditAIUnitSetSaveData>();
        public List<MapEditAIUnitSetSaveData> ListAbilitySets = new List<MapEditAIUnitSetSaveData>();
        public List<string> ListAdditionalControllers = new List<string>();

        public MapEditTroopAISaveData Duplicate()
        {
            // MemberwiseClone copies the strings and the list references. Both set lists are then
            // rebuilt from per-set copies, but ListAdditionalControllers is not rebuilt, so the
            // copy and the original share that list.
            var ret = this.MemberwiseClone() as MapEditTroopAISaveData;
            ret.ListAbilitySets = new List<MapEditAIUnitSetSaveData>();
            ret.ListAISets = new List<MapEditAIUnitSetSaveData>();
            foreach(var set in this.ListAISets)
            {
                ret.ListAISets.Add(set.Duplicate());
            }
            foreach(var set in this.ListAbilitySets)
            {
                ret.ListAbilitySets.Add(set.Duplicate());
            }
            return ret;
        }

        public static MapEditTroopAISaveData GetTestData()
        {
            MapEditTroopAISaveData ret = new MapEditTroopAISaveData();
            var switcher1 = new MapEditAIUnitSetSaveData();
            var ability1SW = new MapEditAIUnitSetSaveData();
            var ability2SW = new MapEditAIUnitSetSaveData();
            MapEditAIUnitSaveData pathFinder1 = new MapEditAIUnitSaveData();
            MapEditAIUnitSaveData ability1 = new MapEditAIUnitSaveData();
            MapEditAIUnitSaveData ability2 = new MapEditAIUnitSaveData();
            MapEditAISwitcherSaveData switch1 = new MapEditAISwitcherSaveData();
            MapEditAISwitcherSaveData switch2 = new MapEditAISwitcherSaveData();

            ret.AIName = "Test Custom AI";
            switcher1.AISetName = "Test Navi";
            ability1SW.AISetName = "Test Race";
            ability2SW.AISetName = "Test ArrowVolley";
            pathFinder1.UnitID = "PathFollow";
            ability1.UnitID = "AutoAbility";
            ability2.UnitID = "AutoAbility";
            switch1.UnitID = "SwitchByTime";
            switch2.UnitID = "SwitchByTime";

            switcher1.ListAllAI.Add(pathFinder1);
            ability1SW.ListAllAI.Add(ability1);
            ability2SW.ListAllAI.Add(ability2);
            ability1SW.ListSwitchers.Add(switch1);
            ability2SW.ListSwitchers.Add(switch2);


            // Ability units take their ability through an AbilityName parameter, and each switcher
            // gets a CountDown parameter of 3.
            var abilityParam1 = new ParamUnitSaveData(EnumParamType.STRING, "AbilityName", false);
            var abilityParam2 = new ParamUnitSaveData(EnumParamType.STRING, "AbilityName", false);
            var countDownParam1 = new ParamUnitSaveData(EnumParamType.INT, "CountDown", false);
            var countDownParam2 = new ParamUnitSaveData(EnumParamType.INT, "CountDown", false);

            abilityParam1.ParamValue = "Ability_Race";
            countDownParam1.ParamValue = "3";
            countDownParam2.ParamValue = "3";
            abilityParam2.ParamValue = "ArrowVolley";

            ability1.ListParams.Add(abilityParam1);
            ability2.ListParams.Add(abilityParam2);
            switch1.ListParams.Add(countDownParam1);
            switch2.ListParams.Add(countDownParam2);

            // These IDs are drawn at random without the collision check that GetUniqueSetID
            // performs.
            switcher1.AISetID = "EDITOR_AI_" + UnityEngine.Random.Range(0, int.MaxValue).ToString();
            ability1SW.AISetID = "EDITOR_ABILITY_AI_" + UnityEngine.Random.Range(0, int.MaxValue).ToString();
            ability2SW.AISetID = "EDITOR_ABILITY_AI_" + UnityEngine.Random.Range(0, int.MaxValue).ToString();

            // The two ability sets switch to each other, but only the navigation set is added to
            // the returned data.
            switch1.SwitchTarget = ability2SW.AISetID;
            switch2.SwitchTarget = ability1SW.AISetID;

            ret.ListAISets.Add(switcher1);

            return ret;
        }

        public void AddAISet(MapEditAIUnitSetSaveData data)
        {
            if(data == null)
            {
                return;
            }
            // Any ID already on the set is overwritten with a fresh one.
            data.AISetID = GetUniqueSetID(false);
            ListAISets.Add(data);
        }

        public void AddAbilitySet(MapEditAIUnitSetSaveData data)
        {
            if(data == null)
            {
                return;
            }
            data.AISetID = GetUniqueSetID(true);
            ListAbilitySets.Add(data);
        }

        /// <summary>
        /// IDs take the form EDITOR_AI_123 or EDITOR_ABILITY_AI_123 depending on the kind.
        /// Uniqueness is checked only against the list for the same kind, while the different
        /// prefixes keep the two kinds apart.
        /// </summary>
        public string GetUniqueSetID(bool isAbility = false)
        {
            string prefix = "EDITOR_AI_";
            if(isAbility)
            {
                prefix = "EDITOR_ABILITY_AI_";
            }
            var list = ListAISets;
            if(isAbility)
            {
                list = ListAbilitySets;
            }
            // Redraws while the candidate is taken, at most 999 times; if every draw collides, the
            // last candidate is returned even though it is in use.
            int lockLoop = 999;
            string rand = UnityEngine.Random.Range(0, int.MaxValue).ToString();
            while(lockLoop > 0 && list.Find(i => i.AISetID == prefix + rand) != null)
            {
                rand = UnityEngine.Random.Range(0, int.MaxValue).ToString();
                lockLoop--;
            }
            return prefix + rand;
        }
    }
}
