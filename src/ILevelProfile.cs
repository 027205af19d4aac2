using System.Collections.Generic;
using Mivador;
using UnityEngine;

/// <summary>
/// What UI_SceneSwitcher reads from a level before it loads the level's scene: the data handed to
/// CrossSceneEnvironmentVariables, the scene name, the music cue and the statistics switch.
/// </summary>
public interface ILevelProfile
{
    PreDefinedTroopList OverrideDefinedTroopList { get; }
    TestMapSaveData OverrideEditorSaveData { get; }
    string StrMapSaveData { get; }
    List<GameObject> AdditionalPrefab { get; }
    List<GameObject> AdditionalMeshBakePrefab { get; }
    List<GameObject> AdditionalPrefabNotDuplicate { get; }
    string LevelID { get; }
    string LevelSceneName { get; }
    string BGM { get; }
    bool StatisticEnable { get; }
}
