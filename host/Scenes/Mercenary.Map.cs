// The mercenary level's map and its enemies: the sandbox's map editor and level loader (Scenes/Editor.cs), whose
// loader is set to load at the start (its Load), and the cross-scene settings that hand it the mode's map
// (data/Resources/Game/MercenaryMode/MapData/Mercenary.json, with the enemy's troop), which the start panel puts
// into the editor as it does for the mobile prototype. The deploy button's WM.MAPEDITOR.DUPLICATE plays the map
// (its troops come out, with the prefabs and unit defaults they are made from), and the loader's completion
// message deploys the squad.
using Mivador;
using UnityEngine;

namespace Host
{
    public static partial class Scenes
    {
        static void MercenaryMap(GameObject managers)
        {
            Build.Object<CrossSceneEnvironmentVariables>("CrossSceneEnvironment").MapEditSaveData =
                Resources.Load<TestMapSaveData>("Game/MercenaryMode/MapData/Mercenary");
            // The prefabs a map's troop names (its unit, its AI).
            PrefabLists();
            // The custom units' list, which the editor's load waits for, reads the equipment.
            var equipment = Build.Object<EquipmentInventoryMgr>("Equipment");
            Build.Set(equipment, "EquipmentDataDB", Resources.Load<LORVIRA.Equipment.EquipmentDataDB>("Game/Equipment/EquipmentDB"));
            // Each type's default soldier and hero, which a map's troop is made from.
            var troopData = managers.GetComponent<Mivador.Unit.TroopDataMgr>();
            foreach (var data in Resources.LoadAll<Mivador.Unit.TroopSpawnData>("Game/TroopSpawnData"))
                troopData.ListDefaultSpawnData.Add(new Mivador.Unit.TroopDataMgr.MgrTroopSpawnDataItem { Key = Mivador.Unit.HeroKeys.GetKeyByType(data.Item.UnitType), Data = data });

            var root = Build.Object("MapEditor");
            var loader = MapEditor(root.transform, null);
            loader.GameMode = GameSaveMgr.GameMode.Mercenary;
            loader.Load = true;
            var canvas = Build.UI<Canvas>("Canvas", root.transform).transform;
            SandboxInit(canvas, loader, loader.MapGenerator, Build.Object("Editing", canvas));
        }
    }
}
