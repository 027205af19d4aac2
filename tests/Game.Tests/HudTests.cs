/*
 * Drives the battle HUD through the running game and checks what it shows: roster portraits and
 * the picked troop's panel, minimap marks and troop markers, ground pings, troop bubbles, story
 * dialogues, notices, and level-script popups and banners. Most tests deploy or load the battle
 * scene, act through the player's clicks and keys or through messages on the shared message
 * center, then advance time with wait or frames commands before asserting. OnCue wires extra units
 * into the level's script machine so that a test can start a script command by a message and learn
 * when that command has finished. Its callers invoke the returned action at the end, so the done
 * handler does not stay registered for later tests.
 */
using System.Collections.Generic;
using System.Linq;
using Host;
using Mivador;
using Mivador.Campaign;
using Mivador.UI;
using Mivador.Unit;
using Unity.VisualScripting;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Game.Tests.GameFixture;
using static Game.Tests.ResultTests;

namespace Game.Tests
{
    // The battle HUD: the minimap and its pings, markers for the other side's troops, bubbles over
    // the troops, the story dialogue, notices.
    [Collection("Game")]
    public class HudTests
    {
        // A line of the level's script, run when the test's cue is sent: the command given, then a
        // message that tells the test the command has finished. Returns what stops the listening.
        static System.Action OnCue(BoltCustomUnitWithControlPort command, System.Action finished)
        {
            // The units are added to the level script's own machine, so a scene holding that
            // script object must already be loaded.
            var graph = GameObject.Find(Scenes.LevelScript).GetComponent<ScriptMachine>();
            // The coroutine flag lets the flow started by the cue run as a coroutine, so a command
            // can end frames later rather than within the same call.
            var cue = graph.AddUnit(new BoltMessageRecv { MsgID = "WM.TEST.CUE", coroutine = true });
            graph.AddUnit(command);
            var done = graph.AddUnit(new BoltMessageSender());
            // The sender's message ID is set inline, in the same way callers set the command's own
            // inputs.
            Scenes.Inline(done.MsgID, "WM.TEST.DONE");
            // Cue to command, then command exit to sender: the done message goes out only when the
            // command leaves by its exit port, which is what makes finished mean the command is
            // over.
            cue.trigger.ConnectToValid(command.Enter);
            command.Exit.ConnectToValid(done.Enter);
            // Both message arguments are ignored; finished runs on every done message heard while
            // this handler is registered.
            System.Action<object, object> heard = (w, l) => finished();
            Share<MessageCenter>.shared.Register("WM.TEST.DONE", heard);
            // The same delegate instance is unregistered, so this removes only the handler added
            // here.
            return () => Share<MessageCenter>.shared.UnRegister("WM.TEST.DONE", heard);
        }

        /// <summary>
        /// Counts minimap marks of one side, such as "Local", "Ally" or "Enemy". A mark must be a
        /// sprite on the minimap layer whose object name starts with that word.
        /// </summary>
        static int Marks(string kind) => Object.FindObjectsOfType<SpriteRenderer>().Count(r => r.gameObject.layer == Layers.MiniMap && r.name.StartsWith(kind));

        [Fact]
        public void TheRosterPicksATroopWhosePanelShowsItAndAPortraitFollowsItsHerosHealthAndFall()
        {
            BattleTests.Deploy();
            var shields = Troop(HeroKeys.HeroType.Shield);
            var archers = Troop(HeroKeys.HeroType.Bow);
            // Builds the click path to a troop's portrait from the sibling index of the portrait's
            // parent under the roster. Single throws unless exactly one portrait item is bound to
            // the troop.
            string Avatar(Troop t) => "Canvas/Roster/Avatar(Clone)[" + Object.FindObjectsOfType<UI_BattleUI_TopLeft_Avatar_Item>().Single(i => i.TheTroop == t).transform.parent.GetSiblingIndex() + "]";
            // A portrait for each of the player's troops (the catapult's too).
            Assert.Equal(3, Player.Find("Canvas/Roster").transform.childCount);
            // Nothing is picked before the first click, so the selected-troop panel starts hidden.
            Assert.False(Player.Find("Canvas/Selected").activeSelf);

            GameFixture.Run($"click {Avatar(shields)}");
            Assert.Same(shields, Singleton<TroopMgr>.shared.TroopSelected);
            Assert.True(Player.Find("Canvas/Selected").activeSelf);
            // The panel shows the hero's portrait name, and the unit count of the untouched troop
            // reads 10/10.
            Assert.Equal((shields.Data.CustomizedPortrait.CharacterName, "10/10"), (Text("Canvas/Selected/Name"), Text("Canvas/Selected/UnitCount")));
            // Only the arm icon that matches the troop's type is active.
            Assert.True(Player.Find("Canvas/Selected/Arms/Body_Shield").activeSelf);
            Assert.False(Player.Find("Canvas/Selected/Arms/Body_Bow").activeSelf);
            // Clicking the picked troop's portrait again brings the view to it.
            bool focused = false;
            // The handler records whether the focus message named the shield troop as its first
            // argument. It is removed straight after the click so that it does not outlive the
            // test.
            System.Action<object, object> focus = (w, l) => focused = w == shields;
            Share<MessageCenter>.shared.Register("WM_SYS_FOCUS_TROOP", focus);
            GameFixture.Run($"click {Avatar(shields)}");
            Share<MessageCenter>.shared.UnRegister("WM_SYS_FOCUS_TROOP", focus);
            Assert.True(focused);

            // The archers' hero is hurt: its portrait's bar drops.
            var portrait = Player.Find(Avatar(archers));
            // The portrait's health bar is an Image whose fill amount is checked as a fraction of
            // the hero's health.
            var health = portrait.transform.Find("Image-hp").GetComponent<Image>();
            Assert.Equal(1f, health.fillAmount);
            var hero = archers.CaptainUnit;
            // The hit takes half the hero's max HP and has no source, and the bar is expected at
            // 0.5 to two decimals. Two frames then give the portrait time to update.
            hero.TakeDamage(hero.GetComponent<IUnitHealth>().MaxHP / 2, null);
            GameFixture.Run("frames 2");
            Assert.Equal(0.5f, health.fillAmount, 2);
            // A fallen troop's portrait stays, greyed and no longer picks it.
            Kill(archers);
            GameFixture.Run("wait 1");
            Assert.Equal(0f, health.fillAmount);
            // With its toggle disabled, clicking the portrait can no longer pick the fallen troop.
            Assert.False(portrait.GetComponent<Toggle>().enabled);
        }

        [Fact]
        public void TheMiniMapMarksEachSoldierByItsSideAndMarkersPointAtTheOtherTeamsTroops()
        {
            // The scene is loaded without deploying, so the minimap can be seen before the game
            // starts.
            GameFixture.Load(Scenes.Battle);
            // Hidden until the game starts.
            Assert.Equal(Vector3.zero, Player.Find("Canvas/MiniMap").transform.localScale);
            GameFixture.Run("click Canvas/Deploy\nwait 2");
            Assert.Equal(Vector3.one, Player.Find("Canvas/MiniMap").transform.localScale);
            var enemy = Troops(Scenes.EnemyGroup).Single();
            // Local marks match every soldier of group 0, no Ally marks are expected here, and
            // Enemy marks match the enemy troop's soldiers.
            Assert.Equal((Troops(0).Sum(t => t.Units.Count), 0, enemy.Units.Count), (Marks("Local"), Marks("Ally"), Marks("Enemy")));

            // The player's own troops get no marker; the one marker points at the one enemy troop.
            var marker = Assert.Single(Object.FindObjectsOfType<UI_TroopMarkerItem>());
            Assert.Same(enemy, marker.MarkingTroop);

            // A fallen soldier loses its mark; a beaten troop its marker.
            enemy.Units[1].TakeDamage(100000, null);
            GameFixture.Run("frames 2");
            // A soldier killed by the hit leaves the troop's Units, so the Enemy mark count still
            // equals the count that remains.
            Assert.Equal(enemy.Units.Count, Marks("Enemy"));
            Kill(enemy);
            GameFixture.Run("wait 1");
            Assert.Empty(Object.FindObjectsOfType<UI_TroopMarkerItem>());
            Assert.Equal(0, Marks("Enemy"));
        }

        [Fact]
        public void CtrlAndALeftClickOnTheGroundPlacesAPingThatFadesAfterTenSecondsAndGoesASecondLater()
        {
            BattleTests.Deploy();
            var camera = Camera.main;
            // A screen point over the ground at (5, 0, 0), which the commands then move the mouse
            // to.
            var ground = camera.WorldToScreenPoint(new Vector3(5, 0, 0));
            GameFixture.Run($"mouse {ground.x} {ground.y}\nkey Mouse0");
            // A plain left click places no ping; only the click with left control held does.
            Assert.Empty(Object.FindObjectsOfType<NetworkMiniMapSignal>());

            GameFixture.Run($"key LeftControl+Mouse0");
            var ping = Assert.Single(Object.FindObjectsOfType<NetworkMiniMapSignal>());
            // The ping sits near the clicked spot, raised about 0.2, within one unit.
            Assert.True(Vector3.Distance(new Vector3(5, 0.2f, 0), ping.transform.position) < 1f);
            var fade = ping.GetComponentInChildren<Animator>();
            // The fade flag is still false at 9.5 s and set by 10.5 s, while the ping object
            // remains. It is destroyed by 11.5 s, and Unity's overloaded == reports a destroyed
            // object as null.
            GameFixture.Run("wait 9.5");
            Assert.False(fade.GetBool("End"));
            GameFixture.Run("wait 1");
            Assert.True(fade.GetBool("End"));
            Assert.True(ping != null);
            GameFixture.Run("wait 1");
            Assert.True(ping == null);
        }

        [Fact]
        public void ABubbleSaysItsLinesOneAfterAnotherEachForItsLengthAndHidesWhenDone()
        {
            BattleTests.Deploy();
            var troop = Troop(HeroKeys.HeroType.Shield);
            // The level script's bubble command, waiting for the bubble to end.
            var say = new BoltTroopBubbleDialog();
            bool said = false;
            var stop = OnCue(say, () => said = true);
            Scenes.Inline(say.Troop, troop);
            Scenes.Inline(say.Content, "Forward!");
            Share<MessageCenter>.shared.SendMessage("WM.TEST.CUE");
            // A second line, queued behind the first (the command waits only for its own).
            var bubble = DialogBubbleMgr.current.GetView(troop);
            bubble.AddDialog("Hold the line, men!");
            Assert.Equal("Forward!", bubble.TxtBubbleContent.text);
            Assert.True(bubble.IsDialogActive);
            // 0.1 s a character: 8 characters, then 18.
            GameFixture.Run("wait 0.7");
            Assert.Equal("Forward!", bubble.TxtBubbleContent.text);
            Assert.False(said);
            GameFixture.Run("wait 0.2");
            Assert.True(said);
            Assert.Equal("Hold the line, men!", bubble.TxtBubbleContent.text);
            GameFixture.Run("wait 1.9");
            Assert.False(bubble.IsDialogActive);
            stop();
        }

        [Fact]
        public void AStoryDialogueShowsItsLinesSpaceFinishesALineOrGoesOnAndTheHudComesBackAtTheEnd()
        {
            BattleTests.Deploy();
            var player = Troop(HeroKeys.HeroType.Shield);
            var enemy = Troops(Scenes.EnemyGroup).Single();
            var dialog = new AVGDialogItem
            {
                ListCharacter = new List<AVGDialogCharacter>
                {
                    new AVGDialogCharacter { CharacterID = "Captain", CharacterType = AVGDialogCharacter.EnumCharacterType.FriendTroop },
                    new AVGDialogCharacter { CharacterID = "Raider", CharacterType = AVGDialogCharacter.EnumCharacterType.EnemyTroop },
                },
                ListContents = new List<AVGDialogContent>
                {
                    new AVGDialogContent { Character = "Captain", Movement = AVGDialogContent.EnumCharacterMovement.Show, Content = "Who goes there?" },
                    new AVGDialogContent { Character = "Raider", Movement = AVGDialogContent.EnumCharacterMovement.Show, Content = "Your end." },
                },
            };
            // The level script's dialogue command, waiting for the dialogue to end.
            var talk = new BoltTroopAVGDialog();
            bool ended = false;
            var stop = OnCue(talk, () => ended = true);
            var asset = ScriptableObject.CreateInstance<AVGDialog>();
            asset.Item = dialog;
            Scenes.Inline(talk.Content, asset);
            Scenes.Inline(talk.FriendlyTroop, player);
            Scenes.Inline(talk.EnemyTroop, enemy);
            Share<MessageCenter>.shared.SendMessage("WM.TEST.CUE");
            GameFixture.Run("frames 2");
            // While a dialogue shows, the minimap object itself is deactivated, unlike the zero
            // scale used before the start.
            Assert.False(Player.Find("Canvas/MiniMap").activeSelf);
            var left = Player.Find("Canvas/StoryDialogue/Left/Text/Container");
            // The friendly troop speaks on the left under its hero's portrait name; the enemy line
            // later appears on the right.
            Assert.Equal(player.Data.CustomizedPortrait.CharacterName, left.transform.Find("Name").GetComponent<Text>().text);
            var content = left.transform.Find("Content").GetComponent<Text>();
            // After two frames the first line is still typing: it has begun with W but is not yet
            // complete.
            Assert.StartsWith("W", content.text);
            Assert.NotEqual("Who goes there?", content.text);
            // Space while the line types finishes it; the next Space goes on.
            GameFixture.Run("key Space");
            Assert.Equal("Who goes there?", content.text);
            // The second Space moves on to the enemy's line, and the second leaves time for it to
            // type out; the left side is then hidden.
            GameFixture.Run("key Space\nwait 1");
            Assert.False(left.activeSelf);
            Assert.Equal("Your end.", Player.Find("Canvas/StoryDialogue/Right/Text/Container/Content").GetComponent<Text>().text);
            Assert.False(ended);
            // Space on the last complete line ends the dialogue. The command exits, the done
            // message sets ended, and the HUD returns.
            GameFixture.Run("key Space");
            Assert.True(ended);
            Assert.False(Player.Find("Canvas/StoryDialogue").activeSelf);
            Assert.True(Player.Find("Canvas/MiniMap").activeSelf);
            stop();
        }

        [Fact]
        public void AStoryDialoguesEmptyLineLetsSpaceGoOnToTheEnd()
        {
            BattleTests.Deploy();
            var talk = new BoltTroopAVGDialog();
            bool ended = false;
            var stop = OnCue(talk, () => ended = true);
            var asset = ScriptableObject.CreateInstance<AVGDialog>();
            asset.Item = new AVGDialogItem
            {
                ListCharacter = new List<AVGDialogCharacter> { new AVGDialogCharacter { CharacterID = "Captain", CharacterType = AVGDialogCharacter.EnumCharacterType.FriendTroop } },
                ListContents = new List<AVGDialogContent> { new AVGDialogContent { Character = "Captain", Movement = AVGDialogContent.EnumCharacterMovement.Show, Content = "" } },
            };
            Scenes.Inline(talk.Content, asset);
            Scenes.Inline(talk.FriendlyTroop, Troop(HeroKeys.HeroType.Shield));
            Share<MessageCenter>.shared.SendMessage("WM.TEST.CUE");
            // With an empty line there is nothing to type, so a single Space after two frames ends
            // the whole dialogue.
            GameFixture.Run("frames 2\nkey Space");
            Assert.True(ended);
            Assert.False(Player.Find("Canvas/StoryDialogue").activeSelf);
            stop();
        }

        [Fact]
        public void AStoryDialoguesEndActionCanOpenTheNextDialogueWhichStaysShownUntilItEnds()
        {
            BattleTests.Deploy();
            var portrait = Troop(HeroKeys.HeroType.Shield).Data.CustomizedPortrait;
            AVGDialogItem Line() => new AVGDialogItem
            {
                ListCharacter = new List<AVGDialogCharacter> { new AVGDialogCharacter { CharacterID = "Captain", CharacterType = AVGDialogCharacter.EnumCharacterType.FriendTroop } },
                ListContents = new List<AVGDialogContent> { new AVGDialogContent { Character = "Captain", Movement = AVGDialogContent.EnumCharacterMovement.Show, Content = "" } },
            };
            // Both dialogues use the same current dialogue view; the second is opened from inside
            // the first one's end action.
            var dialog = UI_AVGDialog.current;
            bool ended = false;
            // Only the inner end action sets ended, so ended shows that the second dialogue, not
            // the first, has closed.
            dialog.InitFromPortrait(Line(), () => dialog.InitFromPortrait(Line(), () => ended = true, portrait), portrait);
            GameFixture.Run("frames 2\nkey Space");
            // The first dialogue's end opened the second: it shows, and the HUD stays hidden.
            Assert.False(ended);
            Assert.True(Player.Find("Canvas/StoryDialogue").activeSelf);
            Assert.False(Player.Find("Canvas/MiniMap").activeSelf);
            GameFixture.Run("frames 2\nkey Space");
            Assert.True(ended);
            Assert.False(Player.Find("Canvas/StoryDialogue").activeSelf);
            Assert.True(Player.Find("Canvas/MiniMap").activeSelf);
        }

        [Fact]
        public void ANoticeSlidesInStaysThreeSecondsAndSlidesOutOnlyTextIsPosted()
        {
            GameFixture.Load(Scenes.Battle);
            // A number and an empty string are both sent, yet no notice item appears; only the
            // non-empty text creates one.
            Share<MessageCenter>.shared.SendMessage("WM_POPUP_NOTICE", 12);
            Share<MessageCenter>.shared.SendMessage("WM_POPUP_NOTICE", "");
            Assert.Empty(Object.FindObjectsOfType<PopUpNoticeItem>());
            Share<MessageCenter>.shared.SendMessage("WM_POPUP_NOTICE", "Reinforcements arrive");
            var notice = Assert.Single(Object.FindObjectsOfType<PopUpNoticeItem>());
            Assert.Equal("Reinforcements arrive", notice.TextNotice.text);
            // The notice starts at x 400 and reaches 0 by 0.2 s. It stays there at 2.9 s and is
            // destroyed by 3.2 s.
            Assert.Equal(400, notice._transform.anchoredPosition.x);
            GameFixture.Run("wait 0.2");
            Assert.Equal(0, notice._transform.anchoredPosition.x);
            GameFixture.Run("wait 2.7");
            Assert.Equal(0, notice._transform.anchoredPosition.x);
            GameFixture.Run("wait 0.3");
            Assert.True(notice == null);
        }
    
        [Fact]
        public void ALevelScriptsMessagePopsUpWithItsCoinsAndGoesAfterItsTimeOrAtAClickAndItsBannerShows()
        {
            GameFixture.Load(Scenes.Battle);
            // This graph is built inline without OnCue: the cue runs the popup, and the popup's
            // output runs the banner, so both are shown after one message.
            var graph = GameObject.Find(Scenes.LevelScript).GetComponent<ScriptMachine>();
            var cue = graph.AddUnit(new BoltMessageRecv { MsgID = "WM.TEST.CUE" });
            var message = graph.AddUnit(new LORVIRA.UI.BoltPopupMessage());
            Scenes.Inline(message.value, "The gate has fallen!");
            Scenes.Inline(message.duration, 2f);
            Scenes.Inline(message.HasAdditionalMsg, true);
            // The extra amount "50" is shown as "+50" with the coin icon, and the experience icon
            // stays hidden.
            Scenes.Inline(message.AdditionalMsgContent, "50");
            var banner = graph.AddUnit(new LORVIRA.UI.BoltShowBanner());
            Scenes.Inline(banner.value, "Hold the bridge");
            cue.trigger.ConnectToValid(message.input);
            message.output.ConnectToValid(banner.input);

            Share<MessageCenter>.shared.SendMessage("WM.TEST.CUE");
            const string Popup = "Canvas/Popup/Notification(Clone)";
            Assert.Equal(("The gate has fallen!", "+50"), (Text(Popup + "/Label"), Text(Popup + "/Additional/Value")));
            Assert.True(Player.Find(Popup + "/Additional/Coin").activeSelf);
            Assert.False(Player.Find(Popup + "/Additional/Exp").activeSelf);
            Assert.Equal("Hold the bridge", Text("Canvas/Banner(Clone)/Message"));
            var shown = Player.Find(Popup).GetComponent<Animator>();
            // With a duration of 2, Hide is still false at 1.5 s and true by 2.5 s.
            GameFixture.Run("wait 1.5");
            Assert.False(shown.GetBool("Hide"));
            GameFixture.Run("wait 1");
            Assert.True(shown.GetBool("Hide"));

            // A click on a message hides it at once. (A new one goes under those shown; a hidden
            // one would be used again once its hiding clip has put it away.)
            Share<MessageCenter>.shared.SendMessage("WM.TEST.CUE");
            // The first popup is still hiding, so the second cue brings up a different popup
            // instance.
            var second = Player.Find(Popup).GetComponent<Animator>();
            Assert.NotSame(shown, second);
            Assert.False(second.GetBool("Hide"));
            // A click on the popup sets its Hide flag at once, without waiting out its duration.
            GameFixture.Run($"click {Popup}");
            Assert.True(second.GetBool("Hide"));
        }

    }
}
