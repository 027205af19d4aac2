/*
 * Visual scripting nodes in the troop category. They create a spawn-preview marker, read a troop's
 * current AI object, grant experience, remove troops in single-player or networked form, register
 * an AI prefab, and set or clear a troop's facing. Most nodes resolve their troop through
 * BoltUtil.GetTroop and do nothing when it is null. The three facing nodes share the troop's
 * TroopFacePositionValid, TroopFacePosition and TroopFaceTarget fields. Facing a direction sets a
 * position and clears the target, facing a target clears the position flag and sets the target,
 * and facing nothing clears both.
 */
namespace Mivador
{
    using Mivador.Unit;
    using UnityEngine;
    using Unity.VisualScripting;

    #region Bolt Custom Node
    /// <summary>
    /// Instantiates the TroopSpawnMark prefab from Resources and fills a WFCTroopSpawnConfig from
    /// the input prefabs and troop data. It registers that config with the current map, if one
    /// exists, and starts the marker's coroutine to display it. The marker is parented to the
    /// node's owner and returned through CreatedMarker.
    /// </summary>
    [UnitCategory("部队")]
    [UnitTitle("(Create) 创建部队预览标记")]
    [UnitSubtitle(" 创建部队预览标记")]
    [TypeIcon(typeof(Unity.VisualScripting.IUnit))]
    public class BoltTroopCreateMarker : BoltCustomSimpleUnit
    {
        [DoNotSerialize]
        [PortLabel("Unit单位(GameObject)")]
        public ValueInput Unit { get; private set; }
        [DoNotSerialize]
        [PortLabel("Hero英雄(GameObject)")]
        public ValueInput Hero { get; private set; }
        [DoNotSerialize]
        [PortLabel("旗手(GameObject)")]
        public ValueInput FlagMan { get; private set; }
        [DoNotSerialize]
        [PortLabel("(可选)TroopData(TroopData)")]
        public ValueInput TroopData { get; private set; }
        [DoNotSerialize]
        [PortLabel("Count单位数量(int)")]
        public ValueInput Count { get; private set; }
        [DoNotSerialize]
        [PortLabel("单位间隔(Vector2)")]
        public ValueInput Gap { get; private set; }
        [DoNotSerialize]
        [PortLabel("GroupID 势力ID(int)")]
        public ValueInput Group { get; private set; }
        [DoNotSerialize]
        [PortLabel("Position 创建位置(Vector3)")]
        public ValueInput SpawnPosition { get; private set; }
        [DoNotSerialize]
        [PortLabel("生成部队标记(GameObject)")]
        public ValueOutput CreatedMarker { get; private set; }
        protected override void CustomDefinition()
        {
            Unit = ValueInput<GameObject>("Unit", null);
            Hero = ValueInput<GameObject>("Hero", null);
            FlagMan = ValueInput<GameObject>("FlagMan", null);
            TroopData = ValueInput<TroopData>("TroopData", null);
            // The defaults are six units spaced 0.4 apart on both axes, in group 1.
            Count = ValueInput<int>("Count", 6);
            Gap = ValueInput<Vector2>("Gap", new Vector2(0.4f, 0.4f));
            Group = ValueInput<int>("Group", 1);
            SpawnPosition = ValueInput<Vector3>("SpawnPosition", Vector3.zero);
            CreatedMarker = ValueOutput<GameObject>("CreatedMarker");
        }

        protected override void DoAction(Flow flow)
        {
            // The output is cleared up front so that every early return below leaves CreatedMarker
            // as null rather than holding an older value.
            flow.SetValue(CreatedMarker, null);

            GameObject unitGO = flow.GetValue<GameObject>(this.Unit);
            GameObject heroGO = flow.GetValue<GameObject>(this.Hero);
            GameObject flagmanGO = flow.GetValue<GameObject>(this.FlagMan);
            TroopData troopData = flow.GetValue<TroopData>(this.TroopData);
            int count = flow.GetValue<int>(this.Count);
            Vector2 gap = flow.GetValue<Vector2>(this.Gap);
            int group = flow.GetValue<int>(this.Group);
            // When SpawnPosition is unconnected, the owner's position is used instead of the
            // Vector3.zero default.
            Vector3 worldPos = BoltUtil.HasNoValue(flow, SpawnPosition) ?
                    this.gameObject(flow).transform.position : flow.GetValue<Vector3>(SpawnPosition);

            // The prefab is loaded by path from a Resources folder. If it is missing, only an
            // error is logged.
            var prefab = Resources.Load("UI/Marker/TroopSpawnMark") as GameObject;
            if (prefab == null)
            {
                Debug.LogError("Prefab Not Found.");
                return;
            }

            var created = Object.Instantiate(prefab);
            if (created == null)
            {
                Debug.LogError("Marker creation error.");
                return;
            }

            // When the controller component is missing, the instance is destroyed so no unusable
            // marker is left in the scene.
            var markController = created.GetComponent<MapEditTroopSpawnMarkController>();
            if (created == null || markController == null)
            {
                Debug.LogError("Marker creation error.");
                Object.Destroy(created);
                return;
            }

            // Only the y of the normalised position reaches the config; the grid index is computed
            // from the raw world position.
            Vector3 finalPos = GameUtility.NormalizePositionV3(worldPos);
            Vector3Int gridIndex = GameUtility.Position2GridIndexV3(worldPos);

            WFCTroopSpawnConfig config = new WFCTroopSpawnConfig(gridIndex, finalPos.y);
            {
                config.PrefabTroopUnit = unitGO;
                config.PrefabHeroUnit = heroGO;
                
                // Hero override data falls back to the unit prefab when no hero is given, so both
                // override blocks are always filled.
                config.OverrideUnitData.LoadFromUnitPrefab(unitGO);
                if (heroGO != null)
                    config.OverrideHeroData.LoadFromUnitPrefab(heroGO);
                else
                    config.OverrideHeroData.LoadFromUnitPrefab(unitGO);

                // With no TroopData input, a lookup by config.HeroType is tried. A failed lookup
                // leaves the names and portrait at whatever the prefab loading produced.
                if (troopData == null)
                {
                    troopData = TroopDataMgr.current.TroopDataByName(config.HeroType);
                }

                if (troopData != null)
                {
                    config.OverrideUnitData.CustomUnitName = troopData.CustomizedPortrait.CharacterName;
                    config.OverrideHeroData.CustomUnitName = troopData.CustomizedPortrait.CharacterName;
                    // The hero's portrait is taken through Clone(), and GeneratePortrait runs on
                    // that result rather than on troopData's own portrait.
                    config.OverrideHeroData.CustomizedPortrait = troopData.CustomizedPortrait.Clone();
                    config.OverrideHeroData.CustomizedPortrait.GeneratePortrait();
                }

                config.TroopCount = count;
                config.GroupID = group;
            }

            // The marker is still shown even when no TestTiledMapEdit is current; only the map
            // registration is skipped.
            TestTiledMapEdit map = TestTiledMapEdit.current;
            if (map != null)
            {
                map.AddAdditionalSpawnMark(config, gridIndex);
            }

            // The coroutine is owned by the controller, so Unity stops it if the marker is
            // destroyed or deactivated.
            markController.StartCoroutine(
                markController.CoSetSpawnMark(config, worldPos, 
                unitGO, heroGO, false,
                1));

            // Parenting to the owner means the marker is destroyed along with the owner's
            // GameObject.
            created.transform.SetParent(this.gameObject(flow).transform);

            flow.SetValue(CreatedMarker, created);
        }
    }

    [UnitCategory("部队")]
    [UnitTitle("(Get)获取部队当前 AI GameObject")]
    [TypeIcon(typeof(Unity.VisualScripting.IUnit))]
    public class BoltTroopCurAIGameObject : BoltCustomSimpleUnit
    {
        [DoNotSerialize]
        [PortLabel("部队(self,Troop)")]
        public ValueInput Troop { get; private set; }
        [DoNotSerialize]
        [PortLabel("AI对象(GameObject)")]
        public ValueOutput AIGo { get; private set; }

        protected override void CustomDefinition()
        {
            Troop = ValueInput<Troop>("Troop");
            // This output is computed lazily whenever it is pulled. The null-conditional chain
            // yields null when the troop or its AIMgr is missing.
            AIGo = ValueOutput("AIGo", (flow) =>
            {
                Troop troop = BoltUtil.GetTroop(flow, Troop);
                return troop?.AIMgr?.CurAI;
            });
        }

        protected override void DoAction(Flow flow)
        {
        }
    }

    [UnitCategory("部队")]
    [UnitTitle("(Command) 奖励部队经验值")]
    [UnitSubtitle("奖励部队指定量的经验值")]
    [TypeIcon(typeof(Unity.VisualScripting.IUnit))]
    public class BoltTroopGainExp : BoltCustomSimpleUnit
    {
        [DoNotSerialize]
        [PortLabel("部队 (Troop)")]
        public ValueInput Troop { get; private set; }

        [DoNotSerialize]
        [PortLabel("目标数值 (int)")]
        public ValueInput TargetValue { get; private set; }

        [DoNotSerialize]
        [PortLabel("部队 (Troop)")]
        public ValueOutput TroopOutPut { get; private set; }

        protected override void CustomDefinition()
        {
            Troop = ValueInput<Troop>("Troop", null);
            TargetValue = ValueInput<int>("TargetValue", 0);
            // Passes the resolved troop straight through, so it is available without running
            // DoAction.
            TroopOutPut = ValueOutput<Troop>("TroopOutPut", (flow) =>
            {
                return BoltUtil.GetTroop(flow, Troop);
            });
        }

        protected override void DoAction(Flow flow)
        {
            Troop troop = BoltUtil.GetTroop(flow, Troop);

            // A troop without Data is skipped, so no experience is granted to it.
            if (troop == null || troop.Data == null)
                return;

            int targetExp = flow.GetValue<int>(TargetValue);
            // The port value is passed directly to GainExp as the amount; it is not compared with
            // the troop's current experience.
            troop.GainExp(targetExp);
        }
    }

    [UnitCategory("部队")]
    [UnitTitle("(Command) 移除部队(单机版)")]
    [UnitSubtitle(" 立刻移除部队中的所有单位，并移除部队")]
    [TypeIcon(typeof(Unity.VisualScripting.IUnit))]
    public class BoltTroopDestroy : BoltCustomSimpleUnitWithControlPort
    {
        [DoNotSerialize]
        [PortLabel("部队 (Troop)")]
        public ValueInput Troop { get; private set; }

        protected override void CustomDefinition()
        {
            Troop = ValueInput<Troop>("Troop", null);
        }

        protected override void DoAction(Flow flow)
        {
            Troop troop = BoltUtil.GetTroop(flow, Troop);

            if (troop == null)
                return;
            // Only units that are non-null and alive are destroyed through SWSNetworkManager; dead
            // or null entries are skipped.
            foreach (var u in troop.Units)
            {
                if (u == null)
                    continue;
                if (u.IsUnitAlive)
                {
                    SWSNetworkManager.shared.Destroy(u.gameObject);
                }
            }
            // The unit list is emptied before DestroyTroop(true) runs, so that call sees a troop
            // with no units.
            troop.Units.Clear();
            troop.DestroyTroop(true);
        }
    }

    [UnitCategory("部队")]
    [UnitTitle("(Command) 移除部队(联网版本)")]
    [UnitSubtitle(" 立刻移除部队中的所有单位，并移除部队")]
    public class BoltTroopDestroyNetwork : BoltCustomSimpleUnitWithControlPort
    {
        [DoNotSerialize]
        [PortLabel("部队 (Troop)")]
        public ValueInput Troop { get; private set; }

        protected override void CustomDefinition()
        {
            Troop = ValueInput<Troop>("Troop", null);
        }

        protected override void DoAction(Flow flow)
        {
            Troop troop = BoltUtil.GetTroop(flow, Troop);

            if (troop == null)
                return;
            foreach (var u in troop.Units)
            {
                if (u == null)
                    continue;
                if (u.IsUnitAlive)
                {
                    SWSNetworkManager.shared.Destroy(u.gameObject);
                }
            }
            // The troop is unregistered first and then destroyed through the Pun variant.
            troop.PunUnRegisterTroop();
            troop.PunDestroyTroop(true);
        }
    }

    [UnitCategory("部队")]
    [UnitTitle("(Command) 设置部队AI")]
    [UnitSubtitle("设置部队AI")]
    [TypeIcon(typeof(Unity.VisualScripting.IUnit))]
    public class BoltTroopEnalbeAI : BoltCustomSimpleUnitWithControlPort
    {
        [DoNotSerialize]
        [PortLabel("部队 (object)")]
        [NullMeansSelf]
        public ValueInput Troop { get; private set; }

        [DoNotSerialize]
        [PortLabel("Troop AI Prefab(高优先级)")]
        public ValueInput AIPrefab { get; private set; }

        [DoNotSerialize]
        [PortLabel("Troop AI name(低优先级)")]
        public ValueInput AIName { get; private set; }

        [DoNotSerialize]
        [PortLabel("是否直接激活 AI组件(GameObject)")]
        public ValueInput TroopAIEnabled { get; private set; }

        [DoNotSerialize]
        [PortLabel("部队 (object)")]
        public ValueOutput TroopOutput { get; private set; }

        [DoNotSerialize]
        [PortLabel("AI (GameObject)")]
        public ValueOutput AIOutput { get; private set; }

        protected override void CustomDefinition()
        {
            // Typed as object so the node accepts either a Component or a GameObject; other types
            // leave aiMgr null.
            Troop = ValueInput<object>("Troop", null);
            AIPrefab = ValueInput<GameObject>("AIPrefab", null);
            AIName = ValueInput<string>("AIName", string.Empty);
            TroopAIEnabled = ValueInput<bool>("TroopAIEnabled", true);

            TroopOutput = ValueOutput<object>("TroopOutput", (flow) => flow.GetValue(this.Troop));
            AIOutput = ValueOutput<GameObject>("AIOutput");
        }

        protected override void DoAction(Flow flow)
        {
            flow.SetValue(AIOutput, null);

            object input = flow.GetValue(Troop) ?? null;
            GameObject aiPrefab = flow.GetValue<GameObject>(AIPrefab) ?? null;
            string aiName = flow.GetValue<string>(AIName) ?? null;

            AIMgr aiMgr = null;
            if (input == null)
                return;
            // The inner null check catches components that Unity has already destroyed. Such
            // objects still match the type pattern but compare equal to null through Unity's
            // overloaded equality.
            if (input is Component tmpcmp)
            {
                if (tmpcmp == null)
                {
                    Debug.Log("BoltTroopEnableAI got null on checking Troop object as Component");
                    return;
                }
                // An AIMgr is added to the GameObject when it lacks one, so this branch always
                // works on a manager.
                aiMgr = AIMgr.CreateAIMgrIfNotExist(tmpcmp?.gameObject);
            }
            else if(input is GameObject tmpgo)
            {
                if (tmpgo == null)
                {
                    Debug.Log("BoltTroopEnableAI got null on checking Troop object as GameObject");
                    return;
                }
                aiMgr = AIMgr.CreateAIMgrIfNotExist(tmpgo);
            }

            bool enable = flow.GetValue<bool>(TroopAIEnabled);

            // A prefab, when given, wins over the name. When the input is neither a Component nor
            // a GameObject, aiMgr is null and AIOutput ends up null.
            if (null == aiPrefab)
            {
                var newAI = aiMgr?.RegisterAIPrefab(aiName, enable);
                flow.SetValue(AIOutput, newAI);
            }
            else
            {
                var newAI = aiMgr?.RegisterAIPrefab(aiPrefab, enable);
                flow.SetValue(AIOutput, newAI);
            }
        }
    }

    [UnitCategory("部队")]
    [UnitTitle("(Set) 设置部队朝向")]
    [TypeIcon(typeof(Unity.VisualScripting.IUnit))]
    public class BoltTroopFaceDirection : BoltCustomSimpleUnitWithControlPort
    {
        [DoNotSerialize]
        [PortLabel("部队 (Troop,self)")]
        [NullMeansSelf]
        public ValueInput Troop { get; private set; }

        [DoNotSerialize]
        [PortLabel("部队朝向目标位置 (Vector3)")]
        [NullMeansSelf]
        public ValueInput Position { get; private set; }

        [DoNotSerialize]
        [PortLabel("部队 (Troop)")]
        public ValueOutput TroopOutput { get; private set; }

        protected override void CustomDefinition()
        {
            Troop = ValueInput<Troop>("Troop");
            // Defaults to Vector3.forward, which is treated as a world position to face.
            Position = ValueInput<Vector3>("Position", Vector3.forward);
            TroopOutput = ValueOutput<object>("TroopOutput", (flow) => flow.GetValue(this.Troop));
        }

        protected override void DoAction(Flow flow)
        {
            Troop t = BoltUtil.GetTroop(flow, Troop);
            Vector3 targetPos = flow.GetValue<Vector3>(Position);
            if (null != t)
            {
                // The valid flag is raised with the new position, and any previous target is
                // cleared so the position takes effect.
                t.TroopFacePositionValid = true;
                t.TroopFacePosition = targetPos;
                t.TroopFaceTarget = null;
            }
        }
    }

    [UnitCategory("部队")]
    [UnitTitle("(Set) 取消部队朝向")]
    [TypeIcon(typeof(Unity.VisualScripting.IUnit))]
    public class BoltTroopFaceNothing : BoltCustomSimpleUnitWithControlPort
    {
        [DoNotSerialize]
        [PortLabel("部队 (Troop,self)")]
        [NullMeansSelf]
        public ValueInput Troop { get; private set; }

        public ValueOutput TroopOutput { get; private set; }

        protected override void CustomDefinition()
        {
            Troop = ValueInput<Troop>("Troop");
            TroopOutput = ValueOutput<object>("TroopOutput", (flow) => flow.GetValue(this.Troop));
        }

        protected override void DoAction(Flow flow)
        {
            Troop t = BoltUtil.GetTroop(flow, Troop);
            if (null != t)
            {
                // Clearing both the flag and the target leaves the troop with no facing override.
                t.TroopFacePositionValid = false;
                t.TroopFaceTarget = null;
            }
        }
    }

    [UnitCategory("部队")]
    [UnitTitle("(Set) 部队朝向目标（持续更新朝向）")]
    [TypeIcon(typeof(Unity.VisualScripting.IUnit))]
    public class BoltTroopFaceTarget : BoltCustomSimpleUnitWithControlPort
    {
        [DoNotSerialize]
        [PortLabel("部队 (Troop,self)")]
        [NullMeansSelf]
        public ValueInput Troop { get; private set; }

        [DoNotSerialize]
        [PortLabel("部队朝向目标 (GameObject)")]
        public ValueInput Target { get; private set; }

        [DoNotSerialize]
        [PortLabel("部队 (Troop)")]
        public ValueOutput TroopOutput { get; private set; }

        protected override void CustomDefinition()
        {
            Troop = ValueInput<Troop>("Troop");
            Target = ValueInput<GameObject>("Target", null);
            TroopOutput = ValueOutput<object>("TroopOutput", (flow) => flow.GetValue(this.Troop));
        }

        protected override void DoAction(Flow flow)
        {
            Troop t = BoltUtil.GetTroop(flow, Troop);
            GameObject targetGO = flow.GetValue<GameObject>(Target);
            if (null != t)
            {
                // A null Target GameObject yields a null transform, which leaves the troop in the
                // same state as the face-nothing node.
                t.TroopFacePositionValid = false;
                t.TroopFaceTarget = targetGO?.transform;
            }
        }
    }
    #endregion
}
