// The artillery command of a manned war machine (Game/Ability/Ability_ArtilleryStone for the catapult,
// Ability_ArtilleryArrow for the ballista): the command bar it opens in the operator camera, one slot
// an ammo type with its hotkey, count and cooldown, the aim the catapult throws at, the ammo counts
// shown over a machine (Addressables ArtilleryWorldUI), the catapult's fire stones, and the chest of
// stones a troop makes and carries to a catapult.
using LORVIRA;
using LORVIRA.UI;
using Mivador.Unit;
using Mivador.Weapon;
using Photon.Pun;
using UnityEngine;
using UnityEngine.UI;

namespace Host
{
    public static partial class Prefabs
    {
        public const string ArtilleryID = "Ability_Artillery";

        static void RegisterArtillery()
        {
            EngineHost.RegisterPrefab(AbilityPath + "Ability_ArtilleryStone", () => Artillery<Ability_ArtilleryStone>("Ability_ArtilleryStone", CatapultAim));
            EngineHost.RegisterPrefab(AbilityPath + "Ability_ArtilleryArrow", () => Artillery<Ability_ArtilleryArrow>("Ability_ArtilleryArrow", BallistaAim));
            EngineHost.RegisterPrefab("Assets/Games/Module/Troop/TroopAbility/Ability_ArtilleryArrow/Prefabs/ArtilleryWorldUI.prefab", ArtilleryWorldUI);
            EngineHost.RegisterPrefab(AbilityPath + "AbilityBuildStoneAmmo", StoneAmmoConstruct);
        }

        // The command, with its bar and its aim (a command of the machine's troop, on its own key).
        static GameObject Artillery<T>(string name, System.Func<GameObject> aim) where T : Ability_Artillery
        {
            var a = Ability<T>(name, ArtilleryID);
            a.DataMaxCount = -1;
            var bar = CommandBar;
            Build.Set(a, "prefab", bar);
            Build.Set(a, "mobilePrefab", bar);
            Build.Set(a, "ctrlPrefab", aim().GetComponent(typeof(T) == typeof(Ability_ArtilleryStone) ? typeof(CatapultAimController) : typeof(ArtilleryAimController)));
            return a.gameObject;
        }

        static ArtilleryCommandUI s_CommandBar;

        // The bar: the machine's icon, a slot for each ammo type (three kept, one toggle on at a
        // time, keys G, H, I…), fire and leave buttons; leaving hides it.
        static ArtilleryCommandUI CommandBar => s_CommandBar != null ? s_CommandBar : s_CommandBar = Build.Prefab(() =>
        {
            var ui = Build.UI<ArtilleryCommandUI>("ArtilleryCommand", null);
            ui.gameObject.AddComponent<ToggleGroup>();
            Build.Set(ui, "icon", Build.Image("Icon", ui.transform));
            var slot = Build.Prefab(() => AmmoSlot(null, null).gameObject).GetComponent<ArtilleryAmmoUI>();
            Build.Set(ui, "ammoPrefab", slot);
            for (int i = 0; i < 3; i++) AmmoSlot(ui.transform, ui.GetComponent<ToggleGroup>());
            var fire = Build.Button("Fire", ui.transform);
            Build.Set(ui, "insertBefore", fire.transform);
            Build.Set(ui, "OnFire", new UnityEngine.Events.UnityEvent());
            Build.Set(ui, "OnExit", new UnityEngine.Events.UnityEvent());
            fire.onClick.AddListener(ui.Fire);
            Build.Button("Exit", ui.transform).onClick.AddListener(ui.Exit);
            ui.OnExit.AddListener(ui.Hide);
            return ui.gameObject;
        }).GetComponent<ArtilleryCommandUI>();

        // An ammo slot: its toggle, icon, cooldown fill, and its count as up to five pips or a number.
        static ArtilleryAmmoUI AmmoSlot(Transform bar, ToggleGroup group)
        {
            var slot = Build.UI<ArtilleryAmmoUI>("Ammo", bar);
            Build.Toggle("Toggle", slot.transform, group);
            Build.Set(slot, "icon", Build.Image("Icon", slot.transform));
            Build.Set(slot, "cd", Build.Image("Cooldown", slot.transform));
            var pips = Build.UI("Pips", slot.transform).transform;
            for (int i = 0; i < 5; i++) Build.Toggle("Pip" + i, pips);
            Build.Set(slot, "ammo5", pips);
            var number = Build.UI("Number", slot.transform).transform;
            Build.Set(slot, "count", Build.Text("Count", number));
            Build.Set(slot, "ammoWithCount", number);
            return slot;
        }

        // The catapult's aim: the point under the mouse, kept within the machine's reach, with its
        // rings, the arc to it and the reach's circle; a left click throws there.
        static GameObject CatapultAim() => Build.Prefab(() =>
        {
            var aim = Build.Object<CatapultAimController>("CatapultAim");
            Build.Set(aim, "midRing", Build.Object<Animator>("MidRing", aim.transform));
            Build.Set(aim, "outRing", Build.Object<Animator>("OutRing", aim.transform));
            Build.Set(aim, "line", Build.Object<LineRenderer>("Arc", aim.transform));
            Build.Set(aim, "rangePrefab", Build.Prefab(() =>
            {
                var range = Build.Object("Range");
                Build.Object("Cube", range.transform);
                return range;
            }));
            return aim.gameObject;
        });

        // The ballista's aim: the sight turns with the mouse around the machine.
        static GameObject BallistaAim() => Build.Prefab(() =>
        {
            var aim = Build.Object<ArtilleryAimController>("BallistaAim");
            Build.Set(aim, "aim", Build.Object("Aim", aim.transform).transform);
            Build.Set(aim, "artillery", Build.Object("Artillery", aim.transform).transform);
            return aim.gameObject;
        });

        // The counts of each ammo type over a machine, shown a moment when ammo is brought to it.
        static GameObject ArtilleryWorldUI()
        {
            var ui = Build.UI<ArtilleryWorldUI>("ArtilleryWorldUI", null);
            Build.Set(ui, "prefab", Build.Prefab(() =>
            {
                var count = Build.UI<CompactAmmoUI>("Ammo", null);
                Build.Set(count, "icon", Build.Image("Icon", count.transform));
                Build.Set(count, "label", Build.Text("Count", count.transform));
                return count.gameObject;
            }).GetComponent<CompactAmmoUI>());
            return ui.gameObject;
        }

        // Makes a chest of two stones in three seconds, which the captain then carries: sent at a
        // catapult, he brings them to it (its ammo counts show a moment over it); he can also drop it.
        static GameObject StoneAmmoConstruct()
        {
            var a = Ability<TroopAbilityConstructBase>("AbilityBuildStoneAmmo", "Ability_BuildStoneAmmo");
            a.DataMaxCount = 2;
            Construction(a, "StoneAmmo", 3, () => Build.Object("Preview"), Build.Prefab(() =>
            {
                var chest = Build.Object<CarriableArtilleryAmmo>("StoneAmmo");
                chest.gameObject.AddComponent<PhotonView>();
                chest.Icon = BlankSprite();
                chest.Count = 2;
                chest.AmmoPrefab = Stone;
                chest.FakePrefab = Build.Prefab(() => Build.Object("StoneLoaded"));
                var discard = Build.Object<TroopAbilityDiscardLadder>("Discard", chest.transform);
                discard.TheAbilityID = "Ability_DiscardAmmo";
                discard.DataUIIcon = BlankSprite();
                Build.Set(chest, "discard", discard);
                return chest.gameObject;
            }));
            return a.gameObject;
        }

        // What marks a machine as one a troop brings stones to (AbilityAmmo): its property, and the
        // block over it that the ammo picker's ray finds it by.
        static void AmmoTarget(GameObject machine)
        {
            machine.GetComponent<ItemInfo>().ListProperties.Add("AcceptAmmo");
            var block = Build.Object<BoxCollider>("AmmoTarget", machine.transform);
            block.gameObject.layer = Layers.BuildingRayCast;
            block.isTrigger = true;
            block.size = new Vector3(1.6f, 2, 1.6f);
            block.center = new Vector3(0, 1, 0);
        }

        static GameObject s_FireStone;

        // A burning stone: as the stone, and it sets the soldiers it hits on fire.
        static GameObject FireStone => s_FireStone != null ? s_FireStone : s_FireStone = Build.Prefab(() =>
        {
            var go = Object.Instantiate(Stone);
            go.name = "FireStone";
            go.GetComponent<WeaponCatapult>().IgniteUnitAndCauseChaosStatus = true;
            return go;
        });
    }
}
