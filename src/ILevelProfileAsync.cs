using System.Collections.Generic;
using Mivador;
using UnityEngine.AddressableAssets;

/// <summary>
/// The addressable sibling of ILevelProfile: the extra prefabs are asset references, which
/// LoadAllAssets starts loading before UI_SceneSwitcher switches scene.
/// </summary>
public interface ILevelProfileAsync
{
    PreDefinedTroopList OverrideDefinedTroopList { get; }
    TestMapSaveData OverrideEditorSaveData { get; }
    string StrMapSaveData { get; }
    List<AssetReference> AdditionalPrefab { get; }
    List<AssetReference> AdditionalMeshBakePrefab { get; }
    List<AssetReference> AdditionalPrefabNotDuplicate { get; }
    string LevelID { get; }
    string LevelSceneName { get; }

    /// <summary>
    /// Each reference started is added to loadedList; the result is done once every load has
    /// completed.
    /// </summary>
    AsyncProgress LoadAllAssets(List<KeyValuePair<AssetReference, bool>> loadedList = null);
}
