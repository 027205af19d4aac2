// The map editor's buildings that are more than a tile: the additions of the Plain rule set
// (data/Resources/Tiles/DependencyList/RuleSets.json names their set, Tiles/PlainBuildings), each
// a building brush that stands on one cell. A placed building is the editor's record of it (kept
// asleep in the editor's container of interactable things); a played map's copy of it raises the
// building's troop there. And the bubbles over troops and buildings a played map shows.
using System.Collections.Generic;
using Mivador;
using Mivador.Unit;
using UnityEngine;

namespace Host
{
    public static partial class Scenes
    {
        public const string EditorBuildingSet = "Tiles/PlainBuildings/";
        // The group the editor's buildings belong to: the last of the sandbox's groups, a team of its
        // own unless the map's teams say otherwise (their radars see the troops of the other teams).
        public const int EditorBuildingGroup = 5;

        static void RegisterEditorBuildings()
        {
            EngineHost.RegisterPrefab(EditorBuildingSet + "evacuation_point", () => EditorBuilding("evacuation_point", "Troop_EvacuationPoint"));
        }

        // What a played map's buildings need of the scene: the bubbles over troops and buildings, and
        // the keeper of the player's troops, which counts those who left the field as evacuated.
        static void SandboxBuildingsPlay(Transform canvas)
        {
            Bubbles(canvas);
            Build.Object<Mivador.Unit.GameHeroMgr>("GameHeroMgr");
        }

        // A building addition on one cell of air (the empty tile, above the ground it stands on); in a
        // played map its spawn raises the building's troop from its troop data.
        static GameObject EditorBuilding(string id, string troopData)
        {
            var go = Build.Object(id);
            var setting = go.AddComponent<WFCAdditionDataSettings>();
            setting.UserAssignTileID = true;
            setting.AdditionID = id;
            setting.AdditionGroup = id;
            setting.AdditionType = EnumMapEditBrushType.Single;
            setting.ListTags = new List<string> { "Building", "Immortal", "Interactable" };
            setting.ListChildTiles = new List<WFCAdditionChildTiles> { new WFCAdditionChildTiles { TileID = "empty" } };
            var spawn = Build.Object<TroopSpawn>("Spawn", go.transform);
            spawn.Data = Resources.Load<TroopData>("Game/TroopData/" + troopData);
            spawn.GroupID = EditorBuildingGroup;
            spawn.Test = true;
            return go;
        }
    }
}
