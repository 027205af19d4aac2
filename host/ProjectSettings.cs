// The project's settings the code relies on: its layer names (the tag manager) and its navigation agent types.
using UnityEngine;

namespace Host
{
    /// <summary>
    /// These are layer indices. Unity keeps 0 to 7 for its built-in layers, so the project's layers
    /// run from 8 to 19.
    /// </summary>
    public static class Layers
    {
        public const int Ground = 8;
        public const int Reveal = 9;
        public const int Assist = 10;
        public const int BuildingRayCast = 11;
        public const int Attack = 12;
        public const int Selectable = 13;
        public const int EditorGrid = 14;
        public const int BackGround = 15;
        public const int MiniMap = 16;
        public const int BuildingRayCastLifeTime = 17;
        public const int TerrainDetail = 18;
        public const int TerrainDetailInteraction = 19;

        /// <summary>
        /// Names each index, one call per constant, so a new layer needs both a constant and a line
        /// here.
        /// </summary>
        public static void Register()
        {
            EngineHost.SetLayerName(Ground, "Ground");
            EngineHost.SetLayerName(Reveal, "Reveal");
            EngineHost.SetLayerName(Assist, "Assist");
            EngineHost.SetLayerName(BuildingRayCast, "BuildingRayCast");
            EngineHost.SetLayerName(Attack, "Attack");
            EngineHost.SetLayerName(Selectable, "Selectable");
            EngineHost.SetLayerName(EditorGrid, "EditorGrid");
            EngineHost.SetLayerName(BackGround, "BackGround");
            EngineHost.SetLayerName(MiniMap, "MiniMap");
            EngineHost.SetLayerName(BuildingRayCastLifeTime, "BuildingRayCastLifeTime");
            EngineHost.SetLayerName(TerrainDetail, "TerrainDetail");
            EngineHost.SetLayerName(TerrainDetailInteraction, "TerrainDetailInteraction");
        }
    }

    public static class ProjectSettings
    {
        // The agent type of soldiers on foot (only these may man a siege machine).
        public static int CommonAgent { get; private set; }

        /// <summary>
        /// Names the layers first, then adds the Common agent type and keeps its returned id.
        /// CommonAgent stays 0, the int default, until this has run.
        /// </summary>
        public static void Register()
        {
            Layers.Register();
            CommonAgent = EngineHost.AddAgentType("Common");
        }
    }
}
