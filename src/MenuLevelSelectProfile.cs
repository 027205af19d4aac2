/*
 * Level profile asset that feeds ILevelProfile, mostly by passing its serialized fields through
 * explicit interface members. Unlocked is computed live from
 * UI_MenuLevelSelectController.LevelProgress over the prerequisite list. Title and description
 * text come from the Data_LevelProfile localization table, with keys built from LevelID.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using LORVIRA;
using Mivador;
using Mivador.UI;

[CreateAssetMenu(menuName = "Utilities/Menu Level Profile")]
public class MenuLevelSelectProfile : ScriptableObject, ILevelProfile
{
    public bool StatisticEnable;
    public string LevelID;
    public string LevelSceneName;
    public Sprite LevelThumbnail;
    public bool Unlocked
    {
        get
        {
            // Starts true, so a null or empty prerequisite list leaves the level unlocked.
            bool isUnlocked = true;
            if (LevelCompleteRequestList != null && LevelCompleteRequestList.Count > 0)
            {
                foreach (var levelRequest in LevelCompleteRequestList)
                {
                    // The first prerequisite whose LevelID is not reported complete locks the
                    // level and ends the scan.
                    if (!UI_MenuLevelSelectController.LevelProgress.GetLevelStatus(levelRequest.LevelID))
                    {
                        isUnlocked = false;
                        break;
                    }
                }
            }
            return isUnlocked;
        }
    }
    public string LevelProfileLocalizeTable => "Data_LevelProfile";

    PreDefinedTroopList ILevelProfile.OverrideDefinedTroopList => OverrideDefinedTroopList;
    TestMapSaveData ILevelProfile.OverrideEditorSaveData => OverrideEditorSaveData;
    /// <summary>
    /// This profile supplies no map save string; the interface value is null.
    /// </summary>
    public string StrMapSaveData => null;
    /// <summary>
    /// Exposes the AdditioalPrefab field under the interface's AdditionalPrefab name.
    /// </summary>
    public List<GameObject> AdditionalPrefab => AdditioalPrefab;
    List<GameObject> ILevelProfile.AdditionalMeshBakePrefab => AdditioalMeshBakePrefab;
    List<GameObject> ILevelProfile.AdditionalPrefabNotDuplicate => AdditioalPrefabNotDuplicate;
    string ILevelProfile.LevelID => LevelID;
    string ILevelProfile.LevelSceneName => LevelSceneName;

    string ILevelProfile.BGM => BGM;

    bool ILevelProfile.StatisticEnable => StatisticEnable;

    public string GetLevelTitle()
    {
        // For example, LevelID "L01" gives key "L01_Title", looked up with the current
        // LocalizeUtil.Suffix and the "KeyText" column.
        var key = $"{LevelID}_Title";
        return LocalizeUtil.GetLocalized(LevelProfileLocalizeTable, LocalizeUtil.Suffix, "KeyText", key);
    }

    public string GetLevelDescription()
    {
        var key = $"{LevelID}_Description";
        return LocalizeUtil.GetLocalized(LevelProfileLocalizeTable, LocalizeUtil.Suffix, "KeyText", key);
    }


    public string LevelTitle;
    [TextArea]public string LevelDescription;

    [Header("Background Music Cue Name")]
    public string BGM;
    [Obsolete("Implement playlist in CriAtomCraft")]
    Playlist playlist;

    [Header("前置关卡(为空时自动使用上一关的解锁情况)")]public List<MenuLevelSelectProfile> LevelCompleteRequestList= new List<MenuLevelSelectProfile>();

    [Homebrew.Foldout("Additional Data")] public TestMapSaveData OverrideEditorSaveData;
    [Homebrew.Foldout("Additional Data")] public PreDefinedTroopList OverrideDefinedTroopList;
    [Homebrew.Foldout("Additional Data")] public List<GameObject> AdditioalPrefab;
    [Homebrew.Foldout("Additional Data")] public List<GameObject> AdditioalMeshBakePrefab;
    [Homebrew.Foldout("Additional Data")] public List<GameObject> AdditioalPrefabNotDuplicate;

    /// <summary>
    /// NonSerialized, so it is not saved with the asset and starts false whenever the asset loads.
    /// </summary>
    [NonSerialized] public bool LevelCompleted = false;

    public Playlist Playlist => playlist;
}
