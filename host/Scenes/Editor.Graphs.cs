// What a played edited map runs: the script graphs (made of the game's own units, run by the Visual
// Scripting stand-in) of the sandbox's logic step, of the editor AI blocks, their builder and the default
// troop AI; the prefabs the level loader puts on the map (area trigger, barrack spawner, process
// instantiator); and the sandbox's Start button and notices' canvas.
using System.Collections.Generic;
using LORVIRA.UI;
using Mivador;
using Mivador.Unit;
using Unity.VisualScripting;
using UnityEngine;

namespace Host
{
    public static partial class Scenes
    {
        static void RegisterEditorGraphs()
        {
            EngineHost.RegisterPrefab("AI/EditorAI/BoltAIInitializer", AIInitializer);
            // The blocks an editor-made AI is put together from: follow a route, use an ability, switch after a time.
            EngineHost.RegisterPrefab("AI/EditorAI/PathFollow", PathFollow);
            EngineHost.RegisterPrefab("AI/EditorAI/AutoAbility", AutoAbility);
            EngineHost.RegisterPrefab("AI/EditorAI/SwitchByTime", SwitchByTime);
            EngineHost.RegisterPrefab("Logic/Units/Sandbox/ShowNotice", ShowNotice);
        }

        // An event that fires once, the first frame its graph runs (each time its object is made active).
        static BoltCustomTimer OnStart(ScriptMachine graph)
        {
            var timer = graph.AddUnit(new BoltCustomTimer { TriggerAtOnce = true, coroutine = true });
            Inline(timer.Interval, Mathf.Infinity);
            return timer;
        }

        // The builder of the AI that editor-made troops run: it puts each value a block of it is given into the
        // block's variables (by the name its graph reads it under), so the AI copied onto the troop has them.
        static GameObject AIInitializer()
        {
            var initializer = Build.Object<MapEditAIInitializer>("BoltAIInitializer");
            var graph = initializer.gameObject.AddComponent<ScriptMachine>();
            var made = graph.AddUnit(new BoltTriggerByFunc());
            var unit = graph.AddUnit(new GetMember(new Member(typeof(MapEditAIInitializer), nameof(MapEditAIInitializer.CurrentAIUnit))));
            var names = graph.AddUnit(new InvokeMember(new Member(typeof(MapEditAIUnit), nameof(MapEditAIUnit.GetParamList))));
            unit.value.ConnectToValid(names.target);
            var each = graph.AddUnit(new ForEach());
            names.result.ConnectToValid(each.collection);
            var nameInGraph = graph.AddUnit(new InvokeMember(new Member(typeof(MapEditAIUnit), nameof(MapEditAIUnit.GetParamNameInBolt))));
            var value = graph.AddUnit(new InvokeMember(new Member(typeof(MapEditAIUnit), nameof(MapEditAIUnit.GetParamValue))));
            foreach (var call in new[] { nameInGraph, value })
            {
                unit.value.ConnectToValid(call.target);
                each.currentItem.ConnectToValid(call.inputParameters[0]);
            }
            var set = graph.AddUnit(new SetVariable());
            unit.value.ConnectToValid(set.@object);
            nameInGraph.result.ConnectToValid(set.name);
            value.result.ConnectToValid(set.input);
            made.trigger.ConnectToValid(each.enter);
            each.body.ConnectToValid(set.assign);
            return initializer.gameObject;
        }

        // A value the AI block the graph is on was given, by name.
        static ValueOutput AIParam(ScriptMachine graph, string name)
        {
            var get = graph.AddUnit(new GetVariable());
            Inline(get.name, name);
            return get.value;
        }

        // The route a troop follows: it walks (fighting what it meets) to each point of the route it was given.
        static GameObject PathFollow()
        {
            var unit = AIUnit<MapEditAIUnit>("PathFollow");
            unit.GetComponent<MapEditAIUnit>().ListUnitParam = new List<UnitParamItem> { new UnitParamItem { ParamName = "Route", ParamTitle = "Route", ParamType = EnumParamType.ROUTE } };
            var graph = unit.AddComponent<ScriptMachine>();
            var start = OnStart(graph);
            var route = graph.AddUnit(new InvokeMember(new Member(typeof(CustomWaypointParamData), nameof(CustomWaypointParamData.GetData))));
            var picked = AIParam(graph, "Route");
            picked.ConnectToValid(route.target);
            var points = graph.AddUnit(new InvokeMember(new Member(typeof(CustomWaypointRouteData), nameof(CustomWaypointRouteData.GetRoute))));
            route.result.ConnectToValid(points.target);
            var each = graph.AddUnit(new ForEach());
            points.result.ConnectToValid(each.collection);
            var walk = graph.AddUnit(new BoltTroopMoveAttackTo());
            Inline(walk.IsWait, true);
            each.currentItem.ConnectToValid(walk.Destination);
            // A block given no route leaves the troop where it is.
            OnlyIf(graph, start.trigger, Compare(graph, new NotEqual { numeric = false }, picked, null)).ConnectToValid(each.enter);
            each.body.ConnectToValid(walk.Enter);
            return unit;
        }

        // Uses the troop's chosen ability at the nearest enemy when that enemy is within the block's range and uses
        // are left (each use takes one from its count; a count below zero never runs out), then waits the block's
        // cooldown: the timer's wait is put to nothing until the ability is tried, to the cooldown after a try. A
        // block with no ability chosen tries nothing.
        static GameObject AutoAbility()
        {
            var unit = AIUnit<MapEditAIAbilityUnit>("AutoAbility");
            unit.GetComponent<MapEditAIUnit>().ListUnitParam = new List<UnitParamItem> { new UnitParamItem { ParamName = MapEditAIAbilityUnit.NAME_ABILITY_DATA, ParamTitle = "Ability", ParamType = EnumParamType.ABILITY } };
            var graph = unit.AddComponent<ScriptMachine>();
            var timer = graph.AddUnit(new BoltCustomTimer { TriggerAtOnce = true });
            AIParam(graph, "AbilityCD").ConnectToValid(timer.Interval);
            var use = graph.AddUnit(new BoltTroopTriggerAbility());
            var ability = AIParam(graph, "AbilityName");
            ability.ConnectToValid(use.AbilityID);
            var enemy = graph.AddUnit(new BoltTroopNearestEnemy { HasControlPort = false });
            enemy.PosTroopEnemy.ConnectToValid(use.Param1);
            var troop = graph.AddUnit(new GetMember(new Member(typeof(Component), nameof(Component.transform))));
            use.TroopOut.ConnectToValid(troop.target);
            var at = graph.AddUnit(new GetMember(new Member(typeof(Transform), nameof(Transform.position))));
            troop.value.ConnectToValid(at.target);
            var distance = graph.AddUnit(new Vector3Distance());
            enemy.PosTroopEnemy.ConnectToValid(distance.a);
            at.value.ConnectToValid(distance.b);
            var count = AIParam(graph, "AbilityCount");
            var retry = graph.AddUnit(new SetVariable());
            Inline(retry.name, "AbilityCD");
            Inline(retry.input, 0f);
            timer.trigger.ConnectToValid(retry.assign);
            var go = OnlyIf(graph, retry.assigned, Compare(graph, new NotEqual { numeric = false }, ability, ""));
            go = OnlyIf(graph, go, Compare(graph, new NotEqual(), count, 0f));
            go = OnlyIf(graph, go, Compare(graph, new NotEqual { numeric = false }, enemy.TroopEnemy, null));
            go = OnlyIf(graph, go, Compare(graph, new GreaterOrEqual(), distance.distance, AIParam(graph, "AbilityMinRange")));
            go = OnlyIf(graph, go, Compare(graph, new LessOrEqual(), distance.distance, AIParam(graph, "AbilityMaxRange")));
            go.ConnectToValid(use.Enter);
            var less = graph.AddUnit(new ScalarSubtract());
            count.ConnectToValid(less.minuend);
            Inline(less.subtrahend, 1f);
            var spend = graph.AddUnit(new SetVariable());
            Inline(spend.name, "AbilityCount");
            less.difference.ConnectToValid(spend.input);
            use.Exit.ConnectToValid(spend.assign);
            var wait = graph.AddUnit(new SetVariable());
            Inline(wait.name, "AbilityCD");
            graph.AddUnit(new GetMember(new Member(typeof(MapEditAIAbilityUnit), nameof(MapEditAIAbilityUnit.AbilityCD)))).value.ConnectToValid(wait.input);
            spend.assigned.ConnectToValid(wait.assign);
            use.ExitIfFail.ConnectToValid(wait.assign);
            return unit;
        }

        // Goes on from an output only when the condition holds.
        static ControlOutput OnlyIf(ScriptMachine graph, ControlOutput from, ValueOutput condition)
        {
            var test = graph.AddUnit(new If());
            from.ConnectToValid(test.enter);
            condition.ConnectToValid(test.condition);
            return test.ifTrue;
        }

        // A comparison of a value with another value or with a constant.
        static ValueOutput Compare(ScriptMachine graph, BinaryComparisonUnit comparison, ValueOutput a, object b)
        {
            graph.AddUnit(comparison);
            a.ConnectToValid(comparison.a);
            if (b is ValueOutput other) other.ConnectToValid(comparison.b);
            else Inline(comparison.b, b);
            return comparison.comparison;
        }

        // Switches the troop to the AI set it names once its time has passed.
        static GameObject SwitchByTime()
        {
            var unit = AIUnit<MapEditAISwitcherUnit>("SwitchByTime");
            unit.GetComponent<MapEditAIUnit>().ListUnitParam = new List<UnitParamItem> { new UnitParamItem { ParamName = "CountDown", ParamTitle = "Seconds", ParamType = EnumParamType.INT } };
            var graph = unit.AddComponent<ScriptMachine>();
            var timer = graph.AddUnit(new BoltCustomTimer());
            AIParam(graph, "CountDown").ConnectToValid(timer.Interval);
            var change = graph.AddUnit(new InvokeMember(new Member(typeof(MapEditAISwitcherUnit), nameof(MapEditAISwitcherUnit.OnSwitchAI), new System.Type[0])));
            timer.trigger.ConnectToValid(change.enter);
            return unit;
        }

        // A logic step: shows its text as a notice, then hands on to the next step.
        static GameObject ShowNotice()
        {
            var unit = Build.Object<MapEditLogicUnit>("ShowNotice");
            unit.UserAssignUnitID = true;
            unit.UnitID = "ShowNotice";
            unit.UnitTitle = "Show a notice";
            unit.ListParams = new List<UnitParamItem> { new UnitParamItem { ParamName = "Text", ParamTitle = "Text", ParamType = EnumParamType.STRING } };
            unit.gameObject.AddComponent<BoltFunctionTrigger>();
            var graph = unit.gameObject.AddComponent<ScriptMachine>();
            var run = graph.AddUnit(new BoltTriggerByFunc());
            var text = graph.AddUnit(new BoltGetParamFromLogicUnit { HasControlPort = false });
            Inline(text.ParamName, "Text");
            var notice = graph.AddUnit(new BoltPopupMessage());
            text.ParamValue.ConnectToValid(notice.value);
            var next = graph.AddUnit(new BoltTriggerNext());
            run.trigger.ConnectToValid(notice.input);
            notice.output.ConnectToValid(next.Enter);
            return unit.gameObject;
        }

        // The troop AI a map's troops and barracks get by default: it sends the troop at the enemy that comes into its radar.
        static GameObject DefaultAI() => Build.Prefab(() =>
        {
            var ai = Build.Object("AI_Default");
            ai.AddComponent<TroopEvent_OnEnemyEnter>();
            var graph = ai.AddComponent<ScriptMachine>();
            var sighted = graph.AddUnit(new CustomEvent());
            Inline(sighted.name, "OnEnemyEnter");
            var nearest = graph.AddUnit(new BoltTroopNearestEnemy { HasControlPort = false });
            var attack = graph.AddUnit(new BoltTroopMoveAttackTo());
            nearest.PosTroopEnemy.ConnectToValid(attack.Destination);
            sighted.trigger.ConnectToValid(attack.Enter);
            return ai;
        });

        // What the level loader puts on a played map: an area trigger for each trigger (a troop of the player's
        // team entering it raises its area's event), a spawner for each barrack's troops, and the map's processes.
        static void PlayedMapPrefabs(MapEditLevelLoader loader)
        {
            loader.ProcessInstantiator = loader.gameObject.AddComponent<LogicProcessInstantiator>();
            loader.PrefabAreaTrigger = Build.Prefab(() =>
            {
                var area = Build.Object<BoxCollider>("AreaTrigger");
                area.isTrigger = true;
                area.gameObject.AddComponent<TroopBuildingGroup>();
                area.gameObject.AddComponent<EnemyClimbupBuildingDetect>();
                return area.gameObject;
            });
            loader.PrefabEnemySpawner = Build.Prefab(BarrackSpawner);
        }

        // One of a barrack's troops: after its delay, that many of its unit come out of the barrack, in its group, with its AI.
        static GameObject BarrackSpawner()
        {
            var spawner = Build.Object<MapDataTroopParamContainer>("EnemySpawner").gameObject;
            spawner.SetActive(false);
            var graph = spawner.AddComponent<ScriptMachine>();
            var start = OnStart(graph);
            var param = graph.AddUnit(new GetMember(new Member(typeof(MapDataTroopParamContainer), nameof(MapDataTroopParamContainer.Param))));
            ValueOutput Of(string name)
            {
                var get = graph.AddUnit(new GetMember(new Member(typeof(WFCBuildingTroopParam), name)));
                param.value.ConnectToValid(get.target);
                return get.value;
            }
            var wait = graph.AddUnit(new WaitForSecondsUnit());
            Of(nameof(WFCBuildingTroopParam.Delay)).ConnectToValid(wait.seconds);
            var create = graph.AddUnit(new BoltTroopCreate());
            Of(nameof(WFCBuildingTroopParam.PrefabTroopUnit)).ConnectToValid(create.Unit);
            Of(nameof(WFCBuildingTroopParam.TroopCount)).ConnectToValid(create.Count);
            Of(nameof(WFCBuildingTroopParam.GroupID)).ConnectToValid(create.Group);
            Of(nameof(WFCBuildingTroopParam.PrefabTroopAI)).ConnectToValid(create.TroopAI);
            var barrack = graph.AddUnit(new GetMember(new Member(typeof(MapDataTroopParamContainer), nameof(MapDataTroopParamContainer.BarrackInfo))));
            var at = graph.AddUnit(new GetMember(new Member(typeof(ItemBarrackInfo), nameof(ItemBarrackInfo.Position))));
            barrack.value.ConnectToValid(at.target);
            at.value.ConnectToValid(create.SpawnPosition);
            start.trigger.ConnectToValid(wait.enter);
            wait.exit.ConnectToValid(create.Enter);
            return spawner;
        }

        // What a played map adds to the sandbox: the button that starts the battle (the troops' search for
        // enemies, the game's start), the player's troop HUD and the canvas the notification pool puts its messages on.
        static void SandboxPlay(Transform canvas)
        {
            // Shown while a map is played (the editor's objects are hidden), hidden again once it is reset.
            var play = Build.UI<MapEditHelperObjectToggle>("Play", canvas);
            play.invertActive = true;
            var start = Build.Button("Start", play.transform);
            start.onClick.AddListener(start.gameObject.AddComponent<BtnGamePrepareDeploy>().OnDeploy);
            play.GOTarget = start.gameObject;
            start.gameObject.SetActive(false);
            Build.UI("Popup", canvas);
            // The battle's HUD of the player's troops: the roster, the selected troop's panel and ability bar (Scenes/BattleAbilities.cs),
            // and the canvas over the field that a construction's orientation tip stands on.
            TroopHud(canvas);
            Build.Object<Canvas>("WorldCanvas").gameObject.AddComponent<WorldCanvasCurrent>();
            var canvases = Build.Object("BattleUICanvas").AddComponent<BattleUICanvasController>();
            Build.Set(canvases, "CanvasSettings", new[] { new BattleUICanvasController.CanvasSetting { CanvasObject = canvas.GetComponent<Canvas>() } });
        }
    }
}
