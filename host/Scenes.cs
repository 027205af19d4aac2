// The scenes and prefabs the player builds in place of Unity's scene and prefab assets: for each name
// the code loads, just the objects and components its code needs, with the values a scene would hold.
// Each area's builders are in Scenes/.
namespace Host
{
    public static partial class Scenes
    {
        // The project's layers (Unity's project settings) by the names the code uses.
        static readonly string[] Layers =
        {
            "Ground", "Assist", "EditorGrid", "Selectable", "BackGround", "Reveal", "MiniMap", "BuildingRayCast",
            "BuildingRayCastLifeTime", "Attack", "TerrainDetail", "TerrainDetailInteraction",
        };

        public static void RegisterAll()
        {
            for (int i = 0; i < Layers.Length; i++) UnityEngine.EngineHost.SetLayerName(8 + i, Layers[i]);
            RegisterBoot();
            RegisterMainMenu();
            RegisterBattle();
            RegisterSaveSlots();
            RegisterEditor();
        }
    }
}
