/*
 * Spawns a troop from the item held by a TroopSpawnData input and hands back the troop and its AI
 * object. DoAction reads every port and falls back to the owning GameObject's position when
 * SpawnPos is unconnected. The static SpawnFromTroopSpawnData then builds TroopData and spawns the
 * troop. Back in DoAction the troop is named, initialised, given the item's abilities, moved to a
 * spot that avoids overlap, and given an AI prefab. Both outputs are written during DoAction, so
 * they stay unset whenever it returns early.
 */
namespace Mivador
{
    using Mivador.Unit;
    using UnityEngine;
    using Unity.VisualScripting;

    [UnitCategory("部队")]
    [UnitTitle("(Create) Troop Spawn Data创建部队")]
    [UnitSubtitle(" 从Troop Spawn Data创建部队")]
    [TypeIcon(typeof(Unity.VisualScripting.IUnit))]
    public class BoltTroopCreateFromTroopSpawnData : BoltCustomSimpleUnitWithControlPort
    {
        [DoNotSerialize]
        [PortLabel("部队数据")]
        public ValueInput SpawnData { get; private set; }
        [DoNotSerialize]
        [PortLabel("部队人数")]
        public ValueInput UnitCount { get; private set; }
        [DoNotSerialize]
        [PortLabel("是否有英雄")]
        public ValueInput HasHero { get; private set; }
        [DoNotSerialize]
        [PortLabel("部队组ID")]
        public ValueInput GroupID { get; private set; }
        /// <summary>
        /// 开启后， GroupID 设置的部队组ID将被用来查找被预设的头像颜色。并覆盖预设数值。
        /// </summary>
        [DoNotSerialize]
        [PortLabel("自动配置头像颜色")]
        public ValueInput AutoAssignColorByGroup { get; private set; }
        [DoNotSerialize]
        [PortLabel("创建位置")]
        public ValueInput SpawnPos { get; private set; }
        [DoNotSerialize]
        [PortLabel("TroopName 部队名称(string)")]
        public ValueInput TroopName { get; private set; }
        [DoNotSerialize]
        [PortLabel("TroopGroupName 部队组名称(string)")]
        public ValueInput TroopGroupName { get; private set; }
        [DoNotSerialize]
        [PortLabel("部队AI")]
        public ValueInput TroopAI { get; private set; }
        [DoNotSerialize]
        [PortLabel("是否直接激活 AI组件(GameObject)")]
        public ValueInput TroopAIEnabled { get; private set; }
        [DoNotSerialize]
        [PortLabel("创建的部队 (Troop)")]
        public ValueOutput Troop { get; private set; }
        [DoNotSerialize]
        [PortLabel("AI (GameObject)")]
        public ValueOutput AIOutput { get; private set; }

        protected override void CustomDefinition()
        {
            // Defaults to null. DoAction returns without spawning when this is null or when its
            // Item is null.
            SpawnData = ValueInput<TroopSpawnData>("SpawnData", null);
            // Counts of zero or below are raised to 1 in SpawnFromTroopSpawnData, so a troop
            // always has at least one unit.
            UnitCount = ValueInput<int>("UnitCount", 1);
            HasHero = ValueInput<bool>("HasHero", false);
            GroupID = ValueInput<int>("GroupID", 0);
            // Defaults to true, so the group ID doubles as the portrait colour key unless this is
            // switched off.
            AutoAssignColorByGroup = ValueInput<bool>("AutoAssignColorByGroup", true);

            // This port has no default; DoAction uses BoltUtil.HasNoValue to tell an unconnected
            // port apart and then spawns at the owner's position.
            SpawnPos = ValueInput<Vector3>("SpawnPos");
            TroopGroupName = ValueInput<string>("TroopGroupName", "");
            TroopName = ValueInput<string>("TroopName", "");
            TroopAI = ValueInput<GameObject>("TroopAI", null);
            TroopAIEnabled = ValueInput<bool>("TroopAIEnabled", true);
            Troop = ValueOutput<Troop>("Troop");
            AIOutput = ValueOutput<GameObject>("AIOutput");
        }

        protected override void DoAction(Flow flow)
        {
            TroopSpawnDataItem item = null;
            TroopSpawnData spawnData = flow.GetValue<TroopSpawnData>(SpawnData);
            if (spawnData != null)
                item = spawnData.Item;
            // Nothing is spawned here and neither output is set.
            if (item == null)
                return;
            int group = flow.GetValue<int>(GroupID);
            bool autoAssignColorByGroup = flow.GetValue<bool>(AutoAssignColorByGroup);
            Vector3 spawnPos = BoltUtil.HasNoValue(flow, SpawnPos) ?
                this.gameObject(flow).transform.position : flow.GetValue<Vector3>(SpawnPos);

            GameObject troopAI = flow.GetValue<GameObject>(TroopAI);

            string troopName = flow.GetValue<string>(TroopName);
            string troopGroupName = flow.GetValue<string>(TroopGroupName);
            bool createHero = flow.GetValue<bool>(HasHero);
            int unitCount = flow.GetValue<int>(UnitCount);

            // The value -1 matches the default of gc, meaning no group colour. For example,
            // GroupID 3 with auto-assign on passes 3, and with it off passes -1.
            int autoAssignColorByGroupID = -1;
            if(autoAssignColorByGroup)
            {
                autoAssignColorByGroupID = group;
            }

            var spawned = SpawnFromTroopSpawnData(item, group,
                unitCount, spawnPos, createHero, autoAssignColorByGroupID);

            spawned.TroopReadableName = troopName;
            spawned.TroopReadableGroupName = troopGroupName;
            // Init and UpdateTroopFormation are called only after the readable names have been
            // assigned, and before abilities are added or any command is issued.
            spawned.Init();
            spawned.UpdateTroopFormation();

            MapEditLevelLoader.AddAbilityForTroop(spawned, item._ListAbilities);

            // The requested point is set as the destination first. TroopMgr may then return an
            // adjusted position, and that result replaces spawnPos as the MOVE target.
            spawned.SetDestination(spawnPos);
            spawnPos = TroopMgr.shared.SetDestinationAndAvoidTroopOverlap(
                    spawned, spawnPos);
            spawned.ExecuteCommand(TroopCommandEnum.MOVE, spawnPos);

            flow.SetValue(Troop, spawned);

            bool enableAI = flow.GetValue<bool>(TroopAIEnabled);

            // An AI prefab on the port takes priority over the item's PrefabDefaultAI. If both are
            // null, no AI is registered and AIOutput is left unset.
            if (troopAI == null)
                troopAI = item.PrefabDefaultAI;
            if (troopAI != null)
            {
                var aiObj = spawned.AIMgr.RegisterAIPrefab(troopAI, enableAI);
                flow.SetValue(AIOutput, aiObj);
            }
        }

        /// <summary>
        /// Builds TroopData from the item using gc as the colour key and generates its portrait. It
        /// writes the unit count to both InitUnitCount and the hero save data, then spawns at grid
        /// offset zero using the prefab troop's scaled unit gap.
        /// </summary>
        public static Troop SpawnFromTroopSpawnData(
            TroopSpawnDataItem item, int group, int count, Vector3 pos, bool hasHero, int gc = -1)
        {
            // A count of 0 or -5 becomes 1.
            if (count <= 0) 
                count = 1;

            TroopData troopData = item.GenerateTroopData(gc);
            
            troopData.CustomizedPortrait.GeneratePortrait();
            Troop prefabTroop = troopData.PrefabTroop.GetComponent<Troop>();
            troopData.InitUnitCount = count;
            troopData.TheHeroSaveData.UnitCount.Org = count;

            // Only the generated TroopData copy loses its hero prefab; the item itself is not
            // touched here.
            if (!hasHero)
                troopData.PrefabHero = null;

            return TroopSpawn.Spawn4PlayMaker(troopData.PrefabTroop, group, troopData,
                                    pos, Vector2Int.zero, prefabTroop.UnitsGapScaled, false);
        }
    }
}
