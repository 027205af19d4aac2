/*
 * Visual-scripting node that builds a troop-placement preview marker from a troop spawn data
 * asset. CustomDefinition declares five value inputs and one GameObject output. DoAction reads the
 * inputs and loads the marker prefab from Resources. It fills a WFCTroopSpawnConfig from the spawn
 * item and the inputs, then passes the config to the marker controller's coroutine. It registers
 * the config with the current map editor when one exists, and parents the marker under the graph's
 * GameObject. Any missing spawn data, prefab, instance or controller ends the action before
 * CreatedMarker is written.
 */
using Mivador.Unit;
using System;
using Unity.VisualScripting;
using UnityEngine;

namespace Mivador
{
    [UnitCategory("部队")]
    [UnitTitle("(Create) 从Troop Spawn Data创建部队预览标记")]
    [UnitSubtitle(" 从Troop Spawn Data创建部队预览标记")]
    [TypeIcon(typeof(Unity.VisualScripting.IUnit))]
    public class BoltCreateMarkerFromSpawnData : BoltCustomSimpleUnit
    {
        #region Value Input
        /// <summary>
        /// Troop Spawn Data
        /// </summary>
        [DoNotSerialize]
        [PortLabel("部队数据")]
        public ValueInput SpawnData
        {
            get;
            private set;
        } = null;

        /// <summary>
        /// 部队单位数量
        /// </summary>
        [DoNotSerialize]
        [PortLabel("部队人数")]
        public ValueInput UnitCount
        {
            get;
            private set;
        } = null;

        /// <summary>
        /// 是否携带英雄
        /// </summary>
        [DoNotSerialize]
        [PortLabel("是否有英雄")]
        public ValueInput HasHero
        {
            get;
            private set;
        } = null;

        /// <summary>
        /// 士兵势力ID
        /// </summary>
        [DoNotSerialize]
        [PortLabel("GroupID 势力ID(int)")]
        public ValueInput GroupID
        {
            get;
            private set;
        } = null;

        /// <summary>
        /// 创建位置
        /// </summary>
        [DoNotSerialize]
        [PortLabel("Position 创建位置(Vector3)")]
        public ValueInput SpawnPos
        {
            get;
            private set;
        } = null;
        #endregion

        #region Value Output
        /// <summary>
        /// 生成的标记
        /// </summary>
        [DoNotSerialize]
        [PortLabel("生成部队标记(GameObject)")]
        public ValueOutput CreatedMarker
        {
            get;
            private set;
        } = null;
        #endregion

        #region 方法

        protected override void CustomDefinition()
        {
            SpawnData = ValueInput<TroopSpawnData>("SpawnData", null);
            UnitCount = ValueInput<int>("UnitCount", 1);
            HasHero = ValueInput<bool>("HasHero", false);
            GroupID = ValueInput<int>("GroupID", 0);
            SpawnPos = ValueInput<Vector3>("SpawnPos", Vector3.zero);
            CreatedMarker = ValueOutput<GameObject>(nameof(CreatedMarker));
        }

        /// <summary>
        /// A failure path returns without setting CreatedMarker. A missing spawn item exits
        /// silently, while the prefab and controller checks log an error first.
        /// </summary>
        protected override void DoAction(Flow flow)
        {
            TroopSpawnDataItem data = null;  // 出生数据
            TroopSpawnData spawn_data = flow.GetValue<TroopSpawnData>(SpawnData);
            if (spawn_data != null)
            {
                data = spawn_data.Item;
            }
            if (data == null) { return; }

            int group_id = flow.GetValue<int>(GroupID);
            // An unconnected position port uses the owning GameObject's position instead of the
            // Vector3.zero port default.
            Vector3 spawn_pos = BoltUtil.HasNoValue(flow, SpawnPos)
                ? gameObject(flow).transform.position
                : flow.GetValue<Vector3>(SpawnPos);

            bool has_hero = flow.GetValue<bool>(HasHero);
            int spawn_count = flow.GetValue<int>(UnitCount);
            // Zero or negative counts are raised to one. For example, an input of -3 gives a
            // marker for a single unit.
            if (spawn_count <= 0)
            {
                spawn_count = 1;
            }

            // 创建Marker
            GameObject fresh_spawner_mark = Resources.Load("UI/Marker/TroopSpawnMark") as GameObject;
            if (fresh_spawner_mark == null)
            {
                Debug.LogError("Prefab Not Found.");
                return;
            }
            GameObject instance_mark = UnityEngine.Object.Instantiate(fresh_spawner_mark);
            if (instance_mark == null)
            {
                Debug.LogError("Marker creation error.");
                return;
            }
            var troop_spawner_mark_controller = instance_mark.GetComponent<MapEditTroopSpawnMarkController>();
            if (troop_spawner_mark_controller == null)
            {
                Debug.LogError("Marker creation error.");
                // The instance already exists at this point, so it is destroyed before returning.
                // The earlier failures have nothing to clean up.
                UnityEngine.Object.Destroy(instance_mark);
                return;
            }

            // 地图数据
            Vector3 pos = GameUtility.NormalizePositionV3(spawn_pos);
            // The grid index comes from the raw spawn position. Only the normalized position's y
            // value is used, and it becomes SpawnHeight below.
            Vector3Int index = GameUtility.Position2GridIndexV3(spawn_pos);
            WFCTroopSpawnConfig fullconfig = new WFCTroopSpawnConfig(
                data.GenerateHeroSaveData(-1)
            );

            TestTiledMapEdit map = TestTiledMapEdit.current;
            if (map != null)
            {
                // The config is handed to the map before its count, group, grid position, height
                // and hero flag are assigned below.
                map.AddAdditionalSpawnMark(fullconfig, index);
            }

            fullconfig.TroopCount = spawn_count;
            // The count is written both to the config and to the hero save data's UnitCount.Org,
            // so the two values match.
            fullconfig.OverrideHeroSaveData.UnitCount.Org = spawn_count;
            fullconfig.GroupID = group_id;
            fullconfig.GridPosition = index;
            fullconfig.SpawnHeight = pos.y;
            fullconfig.HasHeroUnit = has_hero;
            // The coroutine runs on the marker's own controller component. Unity stops it if that
            // marker's GameObject is destroyed.
            troop_spawner_mark_controller.StartCoroutine(troop_spawner_mark_controller.CoSetSpawnMark(fullconfig, spawn_pos));

            // Parenting makes the marker a child of the graph's GameObject, so it is destroyed
            // along with that object.
            instance_mark.transform.SetParent(gameObject(flow).transform);

            flow.SetValue(CreatedMarker, instance_mark);
        }
        #endregion
    }
}
