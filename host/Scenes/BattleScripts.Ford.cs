// The second level's scene ("Ford", Level 2 of the first campaign): the battle, with a level script
// joined from the game's units. At the start it registers the level's condition that the raiders
// have reached the ford, shows the level's banner, brings the raiders in (a bubble over them), tells
// the story in a dialogue, pops up a notice, teaches them the sprint and has them sprint to the ford;
// when they arrive the player has lost. Meanwhile a timer pays the player the ford's toll.
using System.Collections.Generic;
using LORVIRA.UI;
using Mivador;
using Mivador.Campaign;
using Mivador.Unit;
using Unity.VisualScripting;
using UnityEngine;

namespace Host
{
    public static partial class Scenes
    {
        public const string Ford = "Ford";
        public static readonly Vector3 RaidersPosition = new Vector3(25, 0, 10);
        public static readonly Vector3 FordPosition = new Vector3(5, 0, 10);

        static void RegisterLevelScripts() => EngineHost.RegisterScene(Ford, BuildBattle);

        static void FordScript(ScriptMachine graph)
        {
            var start = graph.AddUnit(new BoltMessageRecv { MsgID = "WM.GAME.START", coroutine = true });
            var register = RaidersAtTheFord(graph, BoltGameWinLost.EnumActionType.Register, false);
            var banner = graph.AddUnit(new BoltShowBanner());
            Inline(banner.value, "Hold the ford");

            var create = graph.AddUnit(new BoltTroopCreateFromTroopSpawnData());
            var spears = ScriptableObject.CreateInstance<TroopSpawnData>();
            spears._Item = new TroopSpawnDataItem { UnitType = HeroKeys.HeroType.Spear };
            Inline(create.SpawnData, spears);
            Inline(create.UnitCount, 6);
            Inline(create.HasHero, true);
            Inline(create.GroupID, EnemyGroup);
            Inline(create.SpawnPos, RaidersPosition);
            Inline(create.TroopName, "Raiders");

            var shout = graph.AddUnit(new BoltTroopBubbleDialog());
            create.Troop.ConnectToValid(shout.Troop);
            Inline(shout.Content, "To the ford!");
            Inline(shout.IsWait, false);

            var talk = graph.AddUnit(new BoltTroopAVGDialog());
            var story = ScriptableObject.CreateInstance<AVGDialog>();
            story.Item = new AVGDialogItem
            {
                ListCharacter = new List<AVGDialogCharacter> { new AVGDialogCharacter { CharacterID = "Raider", CharacterType = AVGDialogCharacter.EnumCharacterType.EnemyTroop } },
                ListContents = new List<AVGDialogContent>
                {
                    new AVGDialogContent { Character = "Raider", Movement = AVGDialogContent.EnumCharacterMovement.Show, Content = "The ford is ours by nightfall." },
                },
            };
            Inline(talk.Content, story);
            create.Troop.ConnectToValid(talk.EnemyTroop);

            var notice = graph.AddUnit(new BoltPopupMessage());
            Inline(notice.value, "Raiders sighted at the ford!");

            var sprint = Resources.Load<GameObject>(Prefabs.AbilityPath + "AbilityRace");
            var learn = graph.AddUnit(new BoltTroopLearnAbility());
            create.Troop.ConnectToValid(learn.Troop);
            Inline(learn.Prefab, sprint);
            var cast = graph.AddUnit(new BoltTroopTriggerAbility());
            create.Troop.ConnectToValid(cast.Troop);
            Inline(cast.AbilityPrefab, sprint);

            var move = graph.AddUnit(new BoltTroopMoveTo());
            create.Troop.ConnectToValid(move.Troop);
            Inline(move.Destination, FordPosition);
            Inline(move.IsWait, true);
            var reached = RaidersAtTheFord(graph, BoltGameWinLost.EnumActionType.Update, true);

            start.trigger.ConnectToValid(register.Enter);
            register.Exit.ConnectToValid(banner.input);
            banner.output.ConnectToValid(create.Enter);
            create.Exit.ConnectToValid(shout.Enter);
            shout.Exit.ConnectToValid(talk.Enter);
            talk.Exit.ConnectToValid(notice.input);
            notice.output.ConnectToValid(learn.Enter);
            learn.Exit.ConnectToValid(cast.Enter);
            cast.Exit.ConnectToValid(move.Enter);
            move.Exit.ConnectToValid(reached.Enter);

            // The ford's toll: ten coins to the player every five seconds.
            var timer = graph.AddUnit(new BoltCustomTimer());
            Inline(timer.Interval, 5f);
            var toll = graph.AddUnit(new BoltGivePlayerCoin());
            Inline(toll.GroupID, 0);
            Inline(toll.TargetValue, 10);
            timer.trigger.ConnectToValid(toll.Enter);
        }

        // The level's own condition, kept by its graph: the player's team has lost when it is true.
        static BoltGameWinLost RaidersAtTheFord(ScriptMachine graph, BoltGameWinLost.EnumActionType action, bool value)
        {
            var condition = graph.AddUnit(new BoltGameWinLost());
            Inline(condition.ActionType, action);
            Inline(condition.ActionKey, "RaidersAtTheFord");
            Inline(condition.ConditionVal, value);
            return condition;
        }
    }
}
