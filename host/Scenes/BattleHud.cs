// What a level adds for its end and its HUD: the win and lose conditions, the hero roll-call, the
// result screen and the match statistics; the shop and resources; the HUD; the tutorials.
using System.Collections.Generic;
using LORVIRA.UI;
using Mivador;
using Mivador.Campaign;
using Mivador.Game;
using Mivador.UI;
using Mivador.Unit;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

namespace Host
{
    public static partial class Scenes
    {
        static partial void BattleHud(Transform canvas)
        {
            BattleConditions(canvas);
            Build.Object<GameHeroMgr>("GameHeroMgr");
            // What winning the level pays (when no campaign set it): its row of the bonus table.
            Object.FindObjectOfType<TroopSpawnTester>().LevelBonusConfig = GameReadOnlyDataMgr.shared.ListLevelBonus.LevelBonusByLevelName(Battle);
            // The camp's battle ends on its way back to the camp instead (Scenes/Battle.LevelEnd.cs).
            if (SceneManager.GetActiveScene().name != CampBattle)
                ResultScreen(canvas);
            Hud(canvas);
            BattleResources(canvas);
            SelectedTroopHud(canvas);
            Tutorials(canvas);
        }

        // The level's conditions: the player's team wins when the enemy group is gone (on the
        // second level, when it has held out until the countdown ends) and loses when its own
        // troops are; the siege level is won at its castle instead (Scenes/Siege.Castle.cs).
        static void BattleConditions(Transform canvas)
        {
            var root = Build.Object("Conditions");
            if (SceneManager.GetActiveScene().name == FieldBattle)
            {
                MatchLevel(canvas, root.transform);
                return;
            }
            if (SceneManager.GetActiveScene().name == Battle2)
                DefenceCountdown(canvas, root.transform);
            else if (!s_BuildingSiege)
                Build.Object<GameWinLost_AllTroopDie>("EnemyDefeated", root.transform).CheckTroopGroupID = EnemyGroup;
            // Its siege engines alone do not keep the player in the game.
            var lose = Build.Object<GameWinLost_AllTroopDie>("PlayerDefeated", root.transform);
            lose.IsWin = false;
            lose.EnableTypeCheck = true;
            lose.IgnoreTroopType = TroopUnit.TroopUnitTypeEnum.SIEGE;
        }

        // The defence countdown: a dial that fills over the minute to hold out; at its end the
        // condition that the player has held out comes on.
        static void DefenceCountdown(Transform canvas, Transform conditions)
        {
            var countdown = Build.Object<MainTowerCountDown>("Countdown", conditions);
            countdown.Duration = 60;
            countdown.ActiveGo = Build.Object<GameWinLost_Base>("HeldOut", conditions).gameObject;
            countdown.ActiveGo.SetActive(false);
            var timer = Build.UI<TimerDisplay>("Countdown", canvas);
            timer.ThreeDUI = false;
            timer.BackGround = Build.Image("Dial", timer.transform);
            timer.WatchHand = Build.Image("Hand", timer.transform).transform;
            countdown.TD = timer;
        }

        // The result screen: win or lose, the team's rewards, a row per hero with its experience
        // and kills; continue, next level, main menu, and the page of match statistics.
        static void ResultScreen(Transform canvas)
        {
            var view = Build.UI<UI_BattleUI_StatisticView>("Statistic", canvas);
            view.RootPanel = view.gameObject;
            var panel = Build.UI("Panel", view.transform);
            view.PanelStatistic = panel;
            view.SuccessFailure = Build.UI<GameObjectActiveSwitch>("Result", panel.transform);
            view.SuccessFailure.ListObjects.Add(Build.Text("Win", view.SuccessFailure.transform, "Victory").gameObject);
            view.SuccessFailure.ListObjects.Add(Build.Text("Lose", view.SuccessFailure.transform, "Defeat").gameObject);
            view.AnimSuccessFailure = view.SuccessFailure.gameObject.AddComponent<Animator>();
            view.TxtDays = Build.Text("Days", panel.transform);
            view.TxtCoins = Build.Text("Coins", panel.transform);
            view.TxtGears = Build.Text("Gears", panel.transform);
            view.TxtRookies = Build.Text("Rookies", panel.transform);
            view.RootHeroStatItems = Build.UI("Heroes", panel.transform).GetComponent<RectTransform>();
            view.PrefabHeroStat = Build.Prefab(HeroStatRow);
            var switcher = canvas.GetComponentInChildren<UI_SceneSwitcher>();
            view.BtnContinue = Build.Button("Continue", panel.transform);
            view.BtnNext = Build.Button("Next", panel.transform);
            view.BtnMainMenu = Build.Button("MainMenu", panel.transform, () => switcher.LoadMenuScene());
            // In a match the main menu message leaves it (Network_ExitBattle); the switcher refuses it.
            view.BtnNetworkMainMenu = MessageButton("NetworkMainMenu", panel.transform, "WM.SCENE.SWITCH.MAINMENU");
            view.BtnNetworkMainMenu.gameObject.SetActive(false);
            view.BtnPreviousPage = Build.Button("PreviousPage", panel.transform);
            view.BtnNextPage = Build.Button("NextPage", panel.transform);
            panel.SetActive(false);
            if (SceneManager.GetActiveScene().name == NodeBattle)
                NodeBattleEnd(view);

            // The next level's detail is the next-level panel itself: the result screen's Next shows
            // it as the panel, the match result's Next as the detail, and its Cancel hides it.
            var detail = Build.UI<UI_LevelDetailController>("NextLevel", view.transform);
            detail.TxtLevelTitle = Build.Text("Title", detail.transform);
            detail.TxtLevelDescription = Build.Text("Description", detail.transform);
            detail.BtnCancel = Build.Button("Cancel", detail.transform);
            detail.BtnConfirm = Build.Button("Confirm", detail.transform);
            view.NextLevelDetail = detail;
            view.PanelNextLevel = detail.gameObject;
            view.PanelNextLevel.SetActive(false);

            MatchResult(canvas, switcher);
        }

        // A node map's battle (Scenes/Campaign.cs): its result is kept in the campaign's save slot,
        // and Continue, the level's own button action, goes back to the node map as part of the
        // campaign (keeping the slot).
        static void NodeBattleEnd(UI_BattleUI_StatisticView view)
        {
            Build.Object<Campaign_BattleRecordResult>("BattleRecordResult");
            view.UseListenerInScene = true;
            var back = view.BtnContinue.gameObject.AddComponent<MsgCenterSendCustomMsg>();
            back.MsgID = "WM.SCENE.SWITCH.PREVIOUS";
            back.ParamW = "true";
            view.BtnContinue.onClick.AddListener(back.SendCustomMsg);
        }

        // The match statistics, the result screen's second page: a row for each player, under
        // their team, with the combat page (kills of footmen, riders and heroes, key points,
        // losses, a title) and the management page (items, constructions, siege engines, coins,
        // score).
        static void MatchResult(Transform canvas, UI_SceneSwitcher switcher)
        {
            var manager = Build.UI<UI_MatchResultManager>("MatchResult", canvas);
            var keyPoints = ScriptableObject.CreateInstance<MatchResultKeyPointDataBase>();
            // The key points the manager names (a level's script reports them; their icons are art).
            foreach (var id in new[] { "KeyPoint_BeaconTower_Destroy", "KeyPoint_Stock_Destroy", "KeyPoint_PushCar_Arrive" })
                keyPoints.DataList.Add(new KeyPointData { IconID = id });
            manager.KeyPointDataBaseScriptObject = keyPoints;
            manager.OverallContainer = Build.UI("Overall", manager.transform).GetComponent<RectTransform>();
            var overall = manager.OverallContainer;
            manager.TeamDataSpawnContainer = Build.UI("Teams", overall).GetComponent<RectTransform>();
            manager.CombatToggle = Build.OnValueChanged(Build.UI<Toggle>("Combat", overall), manager, nameof(UI_MatchResultManager.Toggle_Combat));
            manager.ManagementToggle = Build.OnValueChanged(Build.UI<Toggle>("Management", overall), manager, nameof(UI_MatchResultManager.Toggle_Manager));
            manager.BtnContinue = Build.Button("Continue", overall);
            manager.BtnNext = Build.Button("Next", overall);
            manager.BtnMainMenu = Build.Button("MainMenu", overall, () => switcher.LoadMenuScene());
            manager.BtnNetworkMainMenu = MessageButton("NetworkMainMenu", overall, "WM.SCENE.SWITCH.MAINMENU");
            manager.BtnNetworkMainMenu.gameObject.SetActive(false);
            manager.BtnPreviousPage = Build.Button("PreviousPage", overall);
            manager.BtnNextPage = Build.Button("NextPage", overall);
            manager.NextLevelDetail = canvas.Find("Statistic/NextLevel").GetComponent<UI_LevelDetailController>();
            manager.TeamDataContainerPrefab = Build.Prefab(() =>
            {
                var team = Build.UI<UI_MatchResultTeamDataContainer>("Team", null);
                team.TeamText = Build.Text("Name", team.transform);
                team.SpawnUnitContainer = Build.UI("Players", team.transform).GetComponent<RectTransform>();
                team.DataUnitContainerPrefab = Build.Prefab(() => MatchResultRow(keyPoints)).GetComponent<UI_MatchResultDataUnitContainer>();
                return team.gameObject;
            }).GetComponent<UI_MatchResultTeamDataContainer>();
            overall.gameObject.SetActive(false);
        }

        static GameObject MatchResultRow(MatchResultKeyPointDataBase keyPoints)
        {
            var row = Build.UI<UI_MatchResultDataUnitContainer>("Player", null);
            var combat = row.Combat = Build.UI<UI_MatchResultDataUnit_Combat>("Combat", row.transform);
            combat.MaskImage = Build.Image("Mask", combat.transform);
            combat.PlayerName = ResultPlayerName(combat.transform);
            combat.KillCounterIcon = ResultIcon("KillIcon", combat.transform);
            combat.FootmanKillCounterDisplayUnit = ResultCounters<UI_MatchResult_DisplayUnit_Counter>("Footmen", combat.transform);
            combat.CavalryKillCounterDisplayUnit = ResultCounters<UI_MatchResult_DisplayUnit_Counter>("Riders", combat.transform);
            combat.HeroCounterIcon = ResultIcon("HeroIcon", combat.transform);
            combat.HeroCounterDisplayUnit = ResultCounters<UI_MatchResult_DisplayUnit_Hero>("Heroes", combat.transform);
            combat.KeyPointCounterIcon = ResultIcon("KeyPointIcon", combat.transform);
            combat.KeyPointCounterDisplayUnit = ResultCounters<UI_MatchResult_DisplayUnit_IconDataBase>("KeyPoints", combat.transform);
            combat.KeyPointCounterDisplayUnit.IconDataBaseScriptObject = keyPoints;
            combat.DeadCounterIcon = ResultIcon("DeadIcon", combat.transform);
            combat.DeadCounterDisplayUnit = ResultCounters<UI_MatchResult_DisplayUnit_Counter>("Dead", combat.transform);
            combat.CombatTitleMark = ResultTitles<GameObjectActiveSwitchGenericEnum_CombatTitle, MatchResultData.CombatTitle>("CombatTitle", combat.transform);
            combat.ManagementTitleMark = ResultTitles<GameObjectActiveSwitchGenericEnum_ManagementTitle, MatchResultData.ManagementTitle>("ManagementTitle", combat.transform);
            combat.LocalPlayerBorder = Build.Image("LocalPlayer", combat.transform);
            combat.MVPPlayerBorder = Build.Image("MVP", combat.transform);
            combat.LocalPlayerBorder.enabled = combat.MVPPlayerBorder.enabled = false;

            var management = row.Management = Build.UI<UI_MatchResultDataUnit_Management>("Management", row.transform);
            management.MaskImage = Build.Image("Mask", management.transform);
            management.PlayerName = ResultPlayerName(management.transform);
            management.ItemCounterIcon = ResultIcon("ItemIcon", management.transform);
            management.ItemCounterDisplayUnit = ResultCounters<UI_MatchResult_DisplayUnit_Ability>("Items", management.transform);
            management.ConstructionCounterIcon = ResultIcon("ConstructionIcon", management.transform);
            management.ConstructionCounterDisplayUnit = ResultCounters<UI_MatchResult_DisplayUnit_Ability>("Constructions", management.transform);
            management.SiegeMachineCounterIcon = ResultIcon("SiegeIcon", management.transform);
            management.SiegeMachineCounterDisplayUnit = ResultCounters<UI_MatchResult_DisplayUnit_Ability>("SiegeMachines", management.transform);
            management.CoinCounterIcon = ResultIcon("CoinIcon", management.transform);
            management.CoinCounterDisplayUnit = ResultCounters<UI_MatchResult_DisplayUnit_Counter>("Coins", management.transform);
            management.ScoreIcon = ResultIcon("ScoreIcon", management.transform);
            management.ScoreDisplayUnit = ResultCounters<UI_MatchResult_DisplayUnit_Counter>("Score", management.transform);
            management.CombatTitleMark = ResultTitles<GameObjectActiveSwitchGenericEnum_CombatTitle, MatchResultData.CombatTitle>("CombatTitle", management.transform);
            management.ManagementTitleMark = ResultTitles<GameObjectActiveSwitchGenericEnum_ManagementTitle, MatchResultData.ManagementTitle>("ManagementTitle", management.transform);
            management.OverAllScoreMark = Build.UI<GameObjectActiveSwitch>("OverAllScore", management.transform);
            management.OverAllScoreMark.ListObjects.Add(Build.UI("Highest", management.OverAllScoreMark.transform));
            management.OverAllScoreAnim = management.OverAllScoreMark.gameObject.AddComponent<Animator>();
            management.LocalPlayerBorder = Build.Image("LocalPlayer", management.transform);
            management.MVPPlayerBorder = Build.Image("MVP", management.transform);
            management.LocalPlayerBorder.enabled = management.MVPPlayerBorder.enabled = false;
            combat.gameObject.SetActive(false);
            management.gameObject.SetActive(false);
            return row.gameObject;
        }

        static UI_TextWithLimitDisplayLength ResultPlayerName(Transform parent)
        {
            var name = Build.UI<UI_TextWithLimitDisplayLength>("PlayerName", parent);
            name.TextRef = Build.Text("Text", name.transform);
            return name;
        }

        static UI_MatchResult_DisplayIcon ResultIcon(string name, Transform parent)
        {
            var icon = Build.UI<UI_MatchResult_DisplayIcon>(name, parent);
            icon.Icon = Build.Image("Icon", icon.transform);
            icon.IconRect = icon.Icon.rectTransform;
            return icon;
        }

        // A count shown as a number and a row of up to ten marks.
        static T ResultCounters<T>(string name, Transform parent) where T : UI_MatchResult_DisplayUnit_Base
        {
            var counters = Build.UI<T>(name, parent);
            counters.ValueText = Build.Text("Value", counters.transform);
            for (int i = 0; i < counters.MaxCounter; i++)
            {
                var mark = Build.UI<UI_MatchResult_Counter_Base>("Mark", counters.transform);
                Build.Set(mark, "CounterImage", mark.gameObject.AddComponent<Image>());
                mark.gameObject.SetActive(false);
                counters.ListCounter.Add(mark);
            }
            return counters;
        }

        // A title badge for each title a player can earn.
        static TSwitch ResultTitles<TSwitch, TTitle>(string name, Transform parent) where TSwitch : GameObjectActiveSwitchGenericEnum<TTitle> where TTitle : struct, System.Enum
        {
            var titles = Build.UI<TSwitch>(name, parent);
            foreach (TTitle title in System.Enum.GetValues(typeof(TTitle)))
            {
                var badge = Build.Text(title.ToString(), titles.transform, title.ToString());
                titles.ListObjectData.Add(new GameObjectActiveSwitchGenericEnum<TTitle>.ObjectDataWithEnumTag { EnumTag = title, TargetObject = badge.gameObject, TargetAnimator = badge.gameObject.AddComponent<Animator>() });
                badge.gameObject.SetActive(false);
            }
            return titles;
        }

        // A hero's row: portrait (under the win or the loss frame), level and experience bar,
        // casualties, and an icon per kill.
        static GameObject HeroStatRow()
        {
            var row = Build.UI<UI_BattleUI_HeroStatisticView>("HeroStat", null);
            row.GoHeroPresence = Build.UI<GameObjectActiveSwitch>("Presence", row.transform).gameObject;
            row.GoHeroAbsence = Build.UI<GameObjectActiveSwitch>("Absence", row.transform).gameObject;
            foreach (var frames in new[] { row.GoHeroPresence, row.GoHeroAbsence })
                foreach (var name in new[] { "Win", "Lose" })
                    frames.GetComponent<GameObjectActiveSwitch>().ListObjects.Add(Build.UI(name, frames.transform));
            row.RootHeroPortraitSuccess = row.GoHeroPresence.transform.GetChild(0).GetComponent<RectTransform>();
            row.RootHeroPortraitFailure = row.GoHeroPresence.transform.GetChild(1).GetComponent<RectTransform>();
            row.HeroPortrait = Build.Image("Portrait", row.GoHeroPresence.transform);
            row.TxtLevel = Build.Text("Level", row.GoHeroPresence.transform);
            row.ImgExperience = Build.Image("Experience", Build.Image("ExperienceBar", row.GoHeroPresence.transform).transform);
            row.TxtCasualty = Build.Text("Casualty", row.GoHeroPresence.transform);
            row.KillCount = Build.UI<UI_BattleUI_KillCountView>("Kills", row.GoHeroPresence.transform);
            row.KillCount.Prefab = Build.Prefab(() =>
            {
                var item = Build.UI<UI_BattleUI_KillCountItem>("KillCount", null);
                item.Root = Build.UI<HorizontalLayoutGroup>("Icons", item.transform).transform;
                item.TxtCount = Build.Text("Count", item.transform);
                return item.gameObject;
            });
            row.KillCount.ListIcons.Add(new UI_BattleUI_KillCountView.UI_BattleUI_KillCountViewIcon { Key = "Default", PrefabIcon = Build.Prefab(() => Build.UI("Icon", null)) });
            return row.gameObject;
        }

        // The player's resources: the coins the battle pays; the selected troop's experience
        // towards its next level, its skill points with the button that opens their upgrades,
        // and the button of the coin market; the two markets.
        static void BattleResources(Transform canvas)
        {
            var coins = Build.UI<UI_BattleUI_Coins>("Coins", canvas);
            coins.GORoot = Build.UI("Counter", coins.transform);
            coins.TxtCoins = Build.Text("Text", coins.GORoot.transform);

            // The selected troop's bar (it takes clicks while a troop with upgrades is picked).
            var level = Build.UI<CanvasGroup>("TroopBar", canvas);
            var experience = Build.Image("Experience", level.transform).gameObject.AddComponent<UI_BattleUI_ExpGain>();
            experience.ListColor.Add(new UI_BattleUI_FillAmountColorControlBase.UI_BattleUI_HpColorByUnitCount_Color { Percent = 0, ColorHealth = Color.gray });
            experience.ListColor.Add(new UI_BattleUI_FillAmountColorControlBase.UI_BattleUI_HpColorByUnitCount_Color { Percent = 1, ColorHealth = Color.yellow });
            var upgrade = Build.UI<UI_BattleUI_InGameUpgrade>("Upgrade", level.transform);
            upgrade.BtnUpgrade = Build.Button("Button", upgrade.transform);
            upgrade.TxtSkillPoint = Build.Text("SkillPoints", upgrade.transform);

            var upgrades = MarketPanel<InGameAbilityUpgradeCurrent>("Upgrades", canvas);
            upgrades.BtnCloseTab = Build.Button("Close", upgrades.transform);

            var market = MarketPanel<InGameCoinMarketCurrent>("Market", canvas);
            market.BtnCloseTab = Build.Button("Close", market.transform);
            var shop = Build.Button("Shop", level.transform).gameObject.AddComponent<InGameCoinMarketInstance>();
            shop.GetComponent<Button>().onClick.AddListener(shop.OnOpenMarket);
            shop.Market = new InGameCoinMarket { GoodsList = Resources.Load<MarketGoodsList>("Game/Market/BattleGoods") };
        }

        // A market panel: its tab (slid in while open) with the coins or points to spend and a
        // button for each of its goods, with their price, stock and tip.
        static T MarketPanel<T>(string name, Transform canvas) where T : Component
        {
            var panel = Build.Image(name, canvas);
            panel.enabled = false;
            var tab = Build.UI<UI_ConfigTabToggle>("Tab", panel.transform);
            tab.gameObject.AddComponent<CanvasGroup>();
            var controller = Build.UI<UI_InGameMarketController>("Goods", tab.transform);
            controller.ListItems = new List<UI_IngameMarketGoodsItem>();
            controller.TransItemContainer = Build.UI("Items", controller.transform).transform;
            Build.Set(controller, "coins", Build.Text("Budget", controller.transform));
            Build.Set(controller, "icon", Build.Image("Icon", controller.transform));
            Build.Set(controller, "defaultIcon", Prefabs.BlankSprite());
            Build.Set(controller, "cover", Build.Image("Cover", controller.transform));
            var item = Build.Button("Item", controller.TransItemContainer);
            var goods = item.gameObject.AddComponent<UI_InGameMarketAbilityItem>();
            goods.BtnPurchase = item;
            goods.ImgItemIcon = Build.Image("Icon", item.transform);
            goods.TxtItemPrice = Build.Text("Price", item.transform);
            goods.TxtRemainCount = Build.Text("Remain", item.transform);
            goods.Tips = item.gameObject.AddComponent<ShowAbilityTipsOnHover>();
            goods.ListIndicator = new List<UI_IngameMarketGoodsItem.ItemStatusIndicator>();
            foreach (var status in new[] { EnumGoodsValidStatus.REMAIN_EMPTY, EnumGoodsValidStatus.BUDGET_INSUFFICIENT, EnumGoodsValidStatus.CAPACITY_FULL })
                goods.ListIndicator.Add(new UI_IngameMarketGoodsItem.ItemStatusIndicator { Status = status, Target = Build.UI(status.ToString(), item.transform) });
            controller.PrefabGoodsItem = item.gameObject;
            return panel.gameObject.AddComponent<T>();
        }

        // What the roster and the selected troop's panel (Scenes/BattleAbilities.cs) show of a
        // troop: each portrait's bar of its hero's health, tinted from red to green; the icon of
        // the selected troop's kind of troop.
        static void SelectedTroopHud(Transform canvas)
        {
            var health = canvas.Find("Roster").GetComponent<UI_BattleUI_TopLeft_Avatar>().PrefabAvatarContainer.transform.Find("Image-hp").gameObject.AddComponent<UI_BattleUI_HpColorByUnitCount>();
            health.ListColor.Add(new UI_BattleUI_FillAmountColorControlBase.UI_BattleUI_HpColorByUnitCount_Color { Percent = 0, ColorHealth = Color.red });
            health.ListColor.Add(new UI_BattleUI_FillAmountColorControlBase.UI_BattleUI_HpColorByUnitCount_Color { Percent = 1, ColorHealth = Color.green });

            var panel = canvas.Find("Selected").GetComponent<UI_BattleUI_Bottom_Portrait>();
            var arms = Build.UI<UI_BattleUI_ArmsIcon>("Arms", panel.transform);
            foreach (var body in BodyKeys) Build.Image(body, arms.transform);
        }

        // The HUD: team colours, the story dialogue, speech bubbles, notices, the minimap with its
        // pings, markers for the troops of other teams; the canvases Alt+I hides.
        static void Hud(Transform canvas)
        {
            var colors = Build.Object<TroopColorMgr>("TroopColors");
            for (int group = 0; group < 6; group++)
                colors.ListColorData.Add(new TroopColorData { GroupID = group, GroupColor = Color.HSVToRGB(group / 6f, 0.8f, 0.9f), GroupUIColor = Color.HSVToRGB(group / 6f, 0.6f, 1f) });

            StoryDialogue(canvas);
            Bubbles(canvas);
            BattleNotices(canvas);
            MiniMap(canvas);
            var markers = Build.UI<UI_TroopMarkerController>("Markers", canvas);
            markers.GetComponent<RectTransform>().sizeDelta = new Vector2(Screen.width, Screen.height);
            markers.ListItems = new List<UI_TroopMarkerItem>();
            markers.GOMarkerItem = Build.Prefab(() =>
            {
                var item = Build.UI<UI_TroopMarkerItem>("Marker", null);
                item.ImgArrow = Build.Image("Arrow", item.transform).rectTransform;
                item.ListIcons.Add(new UI_TroopMarkerItem.ItemIcon { Key = "Default", Icon = Build.Image("Icon", item.transform).gameObject });
                return item.gameObject;
            });

            var canvases = Build.Object("BattleUICanvas").AddComponent<BattleUICanvasController>();
            Build.Set(canvases, "CanvasSettings", new[] { new BattleUICanvasController.CanvasSetting { NeedControl = true, CanvasObject = canvas.GetComponent<Canvas>() } });
        }

        // The story dialogue: portraits on the left and the right, each side with its text box.
        static void StoryDialogue(Transform canvas)
        {
            var dialog = Build.UI<UI_AVGDialog>("StoryDialogue", canvas);
            dialog.ListPortraitLeft = AvgPortraits("Left", dialog.transform);
            dialog.ListPortraitRight = AvgPortraits("Right", dialog.transform);
        }

        static UI_AVGPortrait AvgPortraits(string side, Transform parent)
        {
            var portraits = Build.UI<UI_AVGPortrait>(side, parent);
            portraits.ListPortraits = new List<UI_AVGPortraitItem>();
            // The portrait template is a child the side copies for each character (its picture
            // hides until a line shows it).
            var template = Build.UI<UI_AVGPortraitItem>("Portrait", portraits.transform);
            template.PortraitRoot = portraits;
            template.GOContainer = Build.UI("Container", template.transform);
            template.ImgContainer = Build.Image("Image", template.GOContainer.transform);
            template.ImgMaskInactive = Build.Image("Inactive", template.GOContainer.transform);
            portraits.PrefabPortrait = template.gameObject;
            // The text box shows and hides a container of its own, so it is woken whichever portrait
            // hides the text first.
            var text = Build.UI<UI_AVGTextarea>("Text", portraits.transform);
            text.GOContainer = Build.UI("Container", text.transform);
            text.TxtName = Build.Text("Name", text.GOContainer.transform);
            text.TxtContent = Build.Text("Content", text.GOContainer.transform);
            text.RTCursor = Build.Image("Cursor", text.GOContainer.transform).rectTransform;
            text.TextSpeed = 40;
            text.ListBorderType = new List<UI_AVGTextarea.ItemBorderType>();
            portraits.AVGText = text;
            return portraits;
        }

        // Bubbles over the troops: what they say, one line after another, and what they earn.
        static void Bubbles(Transform canvas)
        {
            var bubbles = Build.UI<DialogBubbleMgr>("Bubbles", canvas);
            bubbles.PrefabBubble = Build.Prefab(() =>
            {
                var view = Build.UI<DialogBubbleView>("Bubble", null);
                view.RTBubble = view.GetComponent<RectTransform>();
                view.TxtBubbleContent = Build.Text("Content", view.transform);
                view.TxtSizeController = Build.Text("Size", view.transform);
                view.TimePerChar = 0.1f;
                return view.gameObject;
            });
            bubbles.PrefabMsgBubble = Build.Prefab(() =>
            {
                var view = Build.UI<MsgBubbleView>("MsgBubble", null);
                view.RTBubble = view.GetComponent<RectTransform>();
                foreach (var type in new[] { PopupAdditionalMsg.EnumMsgType.Coin, PopupAdditionalMsg.EnumMsgType.Exp })
                {
                    var item = Build.UI<BubbleMsgItem>(type.ToString(), view.transform);
                    item.MsgType = type;
                    item.TxtContainer = Build.Text("Text", item.transform);
                    view.BubbleMsgs.Add(item);
                }
                return view.gameObject;
            });
        }

        // Notices: the pop-ups the game posts, the banner and messages of the notification pool, and
        // the tip in the middle of the screen.
        static void BattleNotices(Transform canvas)
        {
            PopUpNotices(canvas);
            Build.UI("Popup", canvas);

            var tips = Build.UI<UICenterTips>("CenterTips", canvas);
            tips.txt = Build.Text("Text", tips.transform);
            tips.GOContainer = tips.txt.gameObject;
            tips.txt.gameObject.AddComponent<LayoutElement>();
            tips.txt.gameObject.SetActive(false);
        }

        // The receiver of the WM_POPUP_NOTICE messages: each notice slides in under it with its text.
        static void PopUpNotices(Transform canvas)
        {
            var notices = Build.UI<PopUpNoticeController>("Notices", canvas);
            notices.PrefabNoticeItem = Build.Prefab(() =>
            {
                var item = Build.UI<PopUpNoticeItem>("Notice", null);
                item.GetComponent<RectTransform>().sizeDelta = new Vector2(400, 60);
                item.TextNotice = Build.Text("Text", item.transform);
                item.Direction = PopUpNoticeItem.EnumDirection.Right;
                return item.gameObject;
            });
        }

        // The minimap: a radar camera draws it, with a mark for each soldier (own, allied, enemy)
        // turned with the view; hidden while a story dialogue runs.
        static void MiniMap(Transform canvas)
        {
            var map = Build.UI<MiniMapV2>("MiniMap", canvas);
            map.gameObject.AddComponent<UI_ToggleOnAVG>();
            Build.UI<RawImage>("Radar", map.transform);
            map.RadarBorder = Build.Image("Border", map.transform).gameObject;
            map.RadarCamera = Build.Object<Camera>("RadarCamera").gameObject;
            map.RadarCamera.transform.position = new Vector3(0, 60, 0);
            map.RadarCamera.transform.rotation = Quaternion.Euler(90, 0, 0);
            map.Local = MiniMapMark("Local");
            map.Ally = MiniMapMark("Ally");
            map.Enemy = MiniMapMark("Enemy");
        }

        static GameObject MiniMapMark(string name) => Build.Prefab(() =>
        {
            var mark = Build.Object<SpriteRenderer>(name);
            mark.gameObject.layer = Layers.MiniMap;
            return mark.gameObject;
        });

        // The tutorials: the steps of the camera's basic controls, then those of the battle
        // controls, each a hint shown until its action is done; the checklist a level script
        // fills; and the tips a possessed soldier of each kind of troop is shown.
        static void Tutorials(Transform canvas)
        {
            var tutorials = Build.UI<TutorialManager>("Tutorial", null);
            tutorials.gameObject.AddComponent<Canvas>();
            foreach (var (type, hint) in new[]
            {
                (TutorialManager.TutorialType.KEYBOARD_PAN_CAMERA, "Move the view with W, A, S, D"),
                (TutorialManager.TutorialType.MOUSE_ROTATE_CAMERA, "Turn the view with J and L"),
                (TutorialManager.TutorialType.MOUSE_ZOOM, "Zoom with the wheel, or I and K"),
            })
                tutorials.BasicControlTutorialGroups.Add(TutorialStep(tutorials.transform, type, hint));
            foreach (var (type, hint) in new[]
            {
                (TutorialManager.TutorialType.MOUSE_SELECT_TROOP, "Click a troop to select it"),
                (TutorialManager.TutorialType.MOUSE_MOVE_TROOP, "Right-click the ground to move it there"),
            })
                tutorials.BattleControlTutorialGroups.Add(TutorialStep(tutorials.transform, type, hint));

            var checklist = Build.UI<CheckListTutorialController>("CheckList", canvas);
            checklist.gameObject.AddComponent<CheckListTutorial>();
            Build.Set(checklist, "CheckListUnitPrefab", Build.Prefab(CheckListItem));

            var possess = Build.UI<CheckListPossessController>("PossessCheckList", canvas);
            Build.Set(possess, "CheckListUnitPrefab", Build.Prefab(CheckListItem));
            possess.DelayAutoRemoveTime = 2;
            foreach (var (type, tips) in new[]
            {
                (HeroKeys.HeroType.Shield, new[] { "左键攻击", "右键举盾格挡" }),
                (HeroKeys.HeroType.Spear, new[] { "左键刺击", "右键架枪" }),
                (HeroKeys.HeroType.Bow, new[] { "左键踢击", "按住右键瞄准，左键放箭" }),
                (HeroKeys.HeroType.HorseArcher, new[] { "按住右键瞄准，左键放箭" }),
                (HeroKeys.HeroType.ThrowingAxe, new[] { "左键劈砍", "按住右键瞄准，左键掷斧" }),
                (HeroKeys.HeroType.CrossBow, new[] { "左键踢击", "按住右键瞄准，左键射击" }),
                (HeroKeys.HeroType.Flail, new[] { "按住左键蓄力，松开挥击" }),
                (HeroKeys.HeroType.Hunk, new[] { "左键猛砸" }),
                (HeroKeys.HeroType.Knight, new[] { "左键挥砍" }),
                (HeroKeys.HeroType.KnightSpear, new[] { "策马奔驰时自动平枪冲刺", "按住右键备枪，左键刺击" }),
                (HeroKeys.HeroType.TwoHandedSword, new[] { "左键挥砍", "按左键时移动鼠标改变挥砍方向" }),
                (HeroKeys.HeroType.TwoHandedHammer, new[] { "左键挥锤", "按住左键重砸" }),
            })
            {
                var asset = ScriptableObject.CreateInstance<CheckListAssets_Possess>();
                asset.PossessHeroType = type;
                asset.Tips = new List<CheckListData_Possess.TipData>();
                foreach (var tip in tips) asset.Tips.Add(new CheckListData_Possess.TipData { CNText = tip });
                possess.CheckListPossessDatas.Add(asset);
            }
        }

        // A tutorial step: its hint, shown while the step is on.
        static TutorialGroup TutorialStep(Transform parent, TutorialManager.TutorialType type, string hint)
        {
            var group = Build.UI<TutorialGroup>(type.ToString(), parent);
            group.GroupTutorialType = type;
            var unit = Build.UI<TutorialUnit>("Hint", group.transform);
            Build.Set(unit, "text_list", new List<Text> { Build.Text("Text", unit.transform, hint) });
            Build.Set(group, "TutorialUnits", new List<TutorialUnit> { unit });
            return group;
        }

        // A checklist line: its text, written in as it appears, and the animator its state shows on.
        static GameObject CheckListItem()
        {
            var item = Build.UI<CheckListUnit>("CheckListUnit", null);
            Build.Set(item, "anim_tip", item.gameObject.AddComponent<Animator>());
            Build.Set(item, "text_tip", Build.Text("Text", item.transform));
            Build.Set(item, "start_text_time", 0.5f);
            Build.Set(item, "over_text_time", 0.5f);
            item.StartTextColor = Color.gray;
            item.EndTextColor = Color.white;
            item.LockTextColor = Color.red;
            return item.gameObject;
        }
    }
}
