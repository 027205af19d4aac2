// What a level holds for abilities, siege and buildings: the abilities its ability manager lists, the
// root built structures go under, and the ability bar of the selected troop with its tips, in the
// panels it sits in (the troop roster that selects, and the selected troop's panel that refreshes
// it each frame). The siege level ("Siege",
// the campaign's third level) is a battle before the enemy's wall, with the player's camp gate
// and the castle behind the wall (Scenes/Siege.Castle.cs).
using System.Collections.Generic;
using System.Linq;
using Mivador;
using Mivador.Core;
using Mivador.UI;
using Mivador.Unit;
using UnityEngine;
using UnityEngine.UI;

namespace Host
{
    public static partial class Scenes
    {
        public const string Siege = "Siege";
        // Where the enemy's wall stands (facing the player's side), and the player's camp gate.
        public static readonly Vector3 WallPosition = new Vector3(5, 0, 0);
        public static readonly Vector3 CampGatePosition = new Vector3(-10, 0, -15);

        static bool s_BuildingSiege;

        static void RegisterSiege()
        {
            EngineHost.RegisterScene(Siege, () =>
            {
                s_BuildingSiege = true;
                try { BuildBattle(); }
                finally { s_BuildingSiege = false; }
            });
        }

        static partial void BattleAbilities(Transform canvas)
        {
            var abilities = GameObject.Find("Managers").GetComponent<AbilityMgr>();
            foreach (var name in Prefabs.AbilityNames.Concat(Prefabs.MoreAbilityNames).Concat(Prefabs.OtherAbilityNames).Concat(Prefabs.TraitNames))
                abilities.ListAllAbilities.Add(Resources.Load<TroopAbilityBase>(Prefabs.AbilityPath + name));

            TroopHud(canvas);
            if (s_BuildingSiege) Castle();
        }

        // The HUD of the player's troops (a played sandbox map's too): the selected troop's panel with its
        // ability bar, the busy troop's sub-menu, the roster that selects, and the ability tips; with the root
        // and build grid of what its construction abilities build.
        static void TroopHud(Transform canvas)
        {
            BuildConstructing.GOConstructRoot = Build.Object("Constructions").transform;
            ConstructArea(); // the build grid a machine's aimed fire shows (Scenes/Battle.ConstructArea.cs)
            // The confirm buttons the battle input hides when a unit picker closes.
            Build.Object<LORVIRA.UI.ConfirmUI>("ConfirmUI", GameObject.Find("BattleFSM").transform);

            // The panel listens before the roster, so it is shown when the roster refreshes the bar in it.
            AbilityBar(SelectedTroop(canvas).transform);
            AbilitySubMenu(canvas);
            Roster(canvas);
            AbilityTips(canvas);
        }

        // The enemy's wall the player's ladders go against, and the player's own camp gate (a
        // troop of one gate, opened and shut from its ability bar).
        static void Castle()
        {
            var wall = Object.Instantiate(Resources.Load<GameObject>(Prefabs.WallPrefab));
            wall.name = "Wall";
            wall.transform.position = WallPosition;
            wall.GetComponent<TroopUnit>().GroupID = EnemyGroup;

            var gate = Build.Object<TroopSpawn>("CampGateSpawn");
            gate.transform.position = CampGatePosition;
            gate.Data = Resources.Load<TroopData>("Game/TroopData/Troop_Gate");
            gate.GroupID = SWSNetworkManager.shared.LocalPlayerGroupID;
            gate.Test = true;
            CastleSetPieces();
        }

        // The roster of the player's troops: a portrait toggle for each, which selects it.
        static void Roster(Transform canvas)
        {
            var roster = Build.UI<UI_BattleUI_TopLeft_Avatar>("Roster", canvas);
            // No troop is picked before the player picks one.
            roster.gameObject.AddComponent<ToggleGroup>().allowSwitchOff = true;
            roster.PrefabAvatarContainer = Build.Prefab(() =>
            {
                var avatar = Build.UI<Toggle>("Avatar", null);
                var custom = avatar.gameObject.AddComponent<UICustomToggle>();
                custom.GoNormal = Build.Image("Normal", avatar.transform).gameObject;
                custom.GoHover = Build.Image("Hover", avatar.transform).gameObject;
                custom.GoHighlight = Build.Image("Highlight", avatar.transform).gameObject;
                Build.Image("Image-hp", avatar.transform);
                Build.UI<UI_BattleUI_TopLeft_Avatar_Item>("Item", avatar.transform).TxtHotKey = Build.Text("HotKey", avatar.transform);
                return avatar.gameObject;
            });
        }

        // The selected troop's panel (hidden while none is selected): its portrait (without which the panel
        // leaves the name unset), name and count of soldiers.
        static UI_BattleUI_Bottom_Portrait SelectedTroop(Transform canvas)
        {
            var panel = Build.UI<UI_BattleUI_Bottom_Portrait>("Selected", canvas);
            panel.PortraitPositions = Build.UI<RectTransform>("PortraitPositions", panel.transform);
            panel.DefaultPortraitPos = Build.UI<RectTransform>("DefaultPortraitPos", panel.transform);
            panel.ImgPortrait = Build.Image("Portrait", panel.DefaultPortraitPos);
            panel.TextCharacterName = Build.Text("Name", panel.transform);
            panel.TextUnitCount = Build.Text("UnitCount", panel.transform);
            return panel;
        }

        // The ability bar: a button for each active or construction ability (icon, cooldown mask,
        // charges, hotkey), and slots for the passive ones.
        static void AbilityBar(Transform parent)
        {
            var bar = Build.UI<UI_BattleUI_TroopAbility>("Abilities", parent);
            Build.Set(bar, "m_AdvancedCommand", AdvancedCommands(parent));
            bar.RTPassiveAbilityPos = Build.UI<RectTransform>("Passives", bar.transform);
            for (int i = 0; i < 4; i++) Build.UI<RectTransform>("Slot" + i, bar.RTPassiveAbilityPos);
            bar.PrefabPassiveAbilityUGUI = Build.Prefab(() =>
            {
                var passive = Build.UI<TroopAbilityUIBtn>("Passive", null);
                Build.Image("Image_Icon", passive.transform);
                passive.gameObject.AddComponent<Button>();
                return passive.gameObject;
            });
            var charge = Build.Prefab(() =>
            {
                var c = Build.UI<GameObjectActiveSwitch>("Charge", null);
                c.ListObjects.Add(Build.Image("Used", c.transform).gameObject);
                c.ListObjects.Add(Build.Image("Left", c.transform).gameObject);
                return c.gameObject;
            });
            bar.PrefabAbilityButton = Build.Prefab(() =>
            {
                // The item is its button, so showing the button shows the item.
                var button = Build.Button("Ability", null);
                var item = button.gameObject.AddComponent<UI_BattleUI_TroopAbility_Item>();
                item.gameObject.AddComponent<TroopAbilityUIBtn>();
                item.AbilityButton = button;
                item.AbilityIcon = Build.Image("Icon", item.transform);
                item.AbilityMask = Build.Image("Cooldown", item.transform);
                item.AbilityDisable = Build.Image("Disabled", item.transform);
                item.AbilityHotKeyRoot = Build.UI("HotKey", item.transform);
                item.AbilityHotKey = Build.Text("Key", item.AbilityHotKeyRoot.transform);
                item.ContainerAbilityCount = Build.UI("Charges", item.transform).transform;
                item.PrefabAbilityCount = charge;
                item.TxtAbilityCount = Build.Text("Count", item.transform);
                item.Ring = Build.UI("Ring", item.transform);
                item.GameObjectOperatorGetOffSiegeMachine = Build.UI("GetOff", item.transform);
                item.Icon_OperatorGetOffSiegeMachine = Build.Image("Icon", item.GameObjectOperatorGetOffSiegeMachine.transform);
                item.TentLimitlessRoot = Build.UI("Tent", item.transform);
                item.TentLimitlessPortrait = Build.Image("Portrait", item.TentLimitlessRoot.transform);
                item.TentLimitlessName = Build.Text("Name", item.TentLimitlessRoot.transform);
                return item.gameObject;
            });
        }

        // The command abilities of a troop, each on its own key: a schiltron (F), a machine's auto
        // fire (G) and its artillery command (B), hold a place (H), move without fighting (M), lock on
        // to enemies (N), possess a soldier (O), bring stones to a machine (L), strike a special unit
        // (U) and a machine's shot at a cell (V).
        static UI_BattleUI_TroopAbility_AdvancedCommand AdvancedCommands(Transform parent)
        {
            var panel = Build.UI<UI_BattleUI_TroopAbility_AdvancedCommand>("Commands", parent);
            var slot = panel.GetType().GetNestedType("InternalData", System.Reflection.BindingFlags.NonPublic);
            var list = (System.Collections.IList)System.Activator.CreateInstance(typeof(List<>).MakeGenericType(slot));
            foreach (var (id, key) in new[] { ("Ability_Schiltron", KeyCode.F), (TroopAbilityAutoFireToggle.AUTOFIRETOGGLE_ABILITY_ID, KeyCode.G), (Prefabs.ArtilleryID, KeyCode.B),
                ("Ability_Hold", KeyCode.H), ("Ability_Move", KeyCode.M), ("Ability_LockAttackUnit", KeyCode.N), ("Ability_Possess", KeyCode.O),
                ("Ability_Ammo", KeyCode.L), ("Ability_ForceAttackSpecialUnit", KeyCode.U), ("Ability_ForceAttackRange", KeyCode.V) })
            {
                var button = CommandButton(id, panel.transform);
                var data = System.Activator.CreateInstance(slot);
                Build.Set(data, "AbilityID", id);
                Build.Set(data, "HotKey", key);
                Build.Set(data, "GO", button.gameObject);
                list.Add(data);
            }
            Build.Set(panel, "ListData", list);
            return panel;
        }

        // A command button: its looks for each state (the animator picks one), and its hotkey.
        static Button CommandButton(string name, Transform parent)
        {
            var button = Build.Button(name, parent);
            var item = button.gameObject.AddComponent<UI_BattleUI_TroopAbility_AdvancedCommand_BtnItem>();
            item.Btn = button;
            button.gameObject.AddComponent<Animator>();
            item.Normal = Build.Image("Normal", button.transform);
            item.Pressed = Build.Image("Pressed", button.transform);
            item.Disable = Build.Image("Disabled", button.transform);
            item.TextHotKey = Build.Text("HotKey", button.transform);
            return button;
        }

        // The abilities a troop holds while busy (calling off a build, dropping a ladder), shown in
        // place of the bar.
        static void AbilitySubMenu(Transform canvas)
        {
            var menu = Build.UI<UI_BattleUI_TroopAbility_SubMenu>("AbilitySubMenu", canvas);
            menu.PrefabSubMenuItem = Build.Prefab(() => CommandButton("Ability", null).gameObject);
        }

        // The tip shown over an ability button: its title and description.
        static void AbilityTips(Transform canvas)
        {
            var tips = Build.UI<TroopAbilityTips>("AbilityTips", canvas);
            var tip = Build.UI<TroopAbilityTipsInstance>("Tip", tips.transform);
            tip.gameObject.AddComponent<CanvasGroup>();
            tip.TxtTitle = Build.Text("Title", tip.transform);
            tip.TxtContent = Build.Text("Content", tip.transform);
            tip.Layout = tip.gameObject.AddComponent<LayoutElement>();
            tip.gameObject.SetActive(false);
            tips.TipsInstance = tip;
        }
    }
}
