/*
 * Central scene loader, reached through its static current instance and through the messages it
 * registers for in Awake. Local loads all go through LoadSceneByNameWithoutClearSlot, which resets
 * camera and hero data, records the active scene as the previous one, resets the time scale
 * multiplier, clears the map grid and starts an async load on the progress bar. LoadSceneByName
 * also clears and drops the current save slot. Profile loads first copy level data into the
 * cross-scene variables; the coroutine variant also waits for the profile's assets. AsyncProgress
 * wraps the network load so it can drive the same bar.
 */
using Mivador;
using Mivador.Unit;
using Photon.Pun;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.AddressableAssets;
using UnityEngine.SceneManagement;

public class UI_SceneSwitcher : CurrentBaseT<UI_SceneSwitcher>
{
    public UI_LoadingProgressBarController ProgressBar;
    public string MainMenuSceneName;
    
    /// <summary>
    /// 若前場景為空時，使用此Override
    /// </summary>
    public string OverridePreviousSceneName;

    public NetworkSceneSwitchHelper NetworkHelper;
    /// <summary>
    /// Scene names picked by index in LoadSceneFromList.
    /// </summary>
    public List<string> ListScenes;

    protected void Awake() {
        base.Awake();
        // A helper is added at runtime when none was assigned, then given this switcher and the
        // same progress bar.
        if (NetworkHelper == null) {
            NetworkHelper = gameObject.AddComponent<NetworkSceneSwitchHelper>();
        }
        NetworkHelper.SceneSwitcher = this;
        NetworkHelper.ProgressBar = ProgressBar;

        // Registration lets the OnMessage handlers below receive messages; OnDestroy undoes it.
        Mivador.Share<MessageCenter>.shared.Register(this, true);
    }

    protected void OnDestroy()
    {
        Mivador.Share<MessageCenter>.shared.UnRegister(this, false);
    }

    protected void ResetDataOnSceneChange()
    {
        if (PlatformSpecificController.current != null)
        {
            // Leaves the possess camera state before the scene changes.
            PlatformSpecificController.current.ExitCameraState(PlatformSpecificController.CameraControllerState.Possess);
        }
        // The check and the cleared set are both on TroopUnitMgr.
        if(TroopUnitMgr.shared != null) {
            TroopUnitMgr.shared.HashSpecialHero.Clear();
        }
    }

    public void LoadSceneByName(string sceneName)
    {
        //非戰役, 清除儲存位置
        LoadSceneByNameWithoutClearSlot(sceneName);
        // The slot is cleared even when the name is empty and the load above returned early.
        GameSaveMgr.shared.CurrentGameSaveSlot?.Clear();
        GameSaveMgr.shared.CurrentGameSaveSlot = null;
    }

    public void NetworkLoadScene(string sceneName, bool clearSlot = false)
    {
        // Unlike the local path, this skips the data reset, the previous-scene record and the map
        // grid clear; the slot is cleared only when requested.
        PhotonNetwork.LoadLevel(sceneName);
        if (clearSlot)
        {
            GameSaveMgr.shared.CurrentGameSaveSlot?.Clear();
            GameSaveMgr.shared.CurrentGameSaveSlot = null;
        }
        ShowNetworkLoadingProgress();
    }

    public void ShowNetworkLoadingProgress()
    {
        AsyncProgress asyncProgress = new AsyncProgress(()=> {
            return PhotonNetwork.LevelLoadingProgress;
        }, () => {
            // Counts as done at approximately 1 or above, so a value such as 0.9999999 already
            // finishes.
            return Mathf.Approximately(PhotonNetwork.LevelLoadingProgress, 1) || PhotonNetwork.LevelLoadingProgress > 1;
        });

        ProgressBar.StartLoadingProgress(asyncProgress);
    }

    public void LoadSceneByName(string sceneName, bool ClearSlot) {
        if (ClearSlot) {
            LoadSceneByName(sceneName);
        } else {
            LoadSceneByNameWithoutClearSlot(sceneName);
        }
    }

    public void LoadSceneByNameWithoutClearSlot(string sceneName)
    {
        // Null or empty names do nothing, leaving the previous scene name and all other state
        // untouched.
        if (string.IsNullOrEmpty(sceneName))
            return;

        ResetDataOnSceneChange();

        if (CrossSceneEnvironmentVariables.Current != null)
        {
            // Recorded before the load starts so LoadPreviousScene can come back here.
            CrossSceneEnvironmentVariables.Current.PreviousSceneName =
                SceneManager.GetActiveScene().name;
        }

        MivadorTimeScaleMgr.shared.TimeScaleMultiplier = 1f;
        MapGridMgr.shared.Clear();
        var asyncOperation = SceneManager.LoadSceneAsync(sceneName);
        // The progress bar is optional; without it the async load still runs.
        ProgressBar?.StartLoadingProgress(asyncOperation);
    }

    [OnMessage("WM.SCENE.SWITCH.MAINMENU")]
    public void LoadMenuScene(object w = null, object l = null)
    {
        // Ignored while the network manager holds current map info.
        if (SWSNetworkManager.shared.CurMapInfo != null)
        {
            return;
        }
        AudioMgr.CriStopBgm();
        LoadSceneByName(MainMenuSceneName);
    }

    [OnMessage("WM.SCENE.SWITCH.PREVIOUS")]
    public void LoadPreviousScene(object w = null, object l = null)
    {
        string prevSceneName = default(string);
        //Key0 = true 時是部分戰役的形式
        bool cs = (w as string)?.ToLower() == "true";

        if (CrossSceneEnvironmentVariables.Current != null)
        {
            prevSceneName = CrossSceneEnvironmentVariables.Current.PreviousSceneName;
        }

        //用下一關設定上一關名稱，Override使用
        if (!string.IsNullOrEmpty(OverridePreviousSceneName))
        {
            prevSceneName = OverridePreviousSceneName;
        }

        // With neither a recorded nor an override name, it falls back to the main menu, which is
        // itself skipped while network map info exists.
        if (string.IsNullOrEmpty(prevSceneName))
        {
            LoadMenuScene();
        }
        else
        {
            // cs true keeps the save slot; for example w = "TRUE" calls LoadSceneByName(name,
            // false), while null or any other value clears the slot.
            LoadSceneByName(prevSceneName, !cs);
        }
    }

    [OnMessage("WM.SCENE.SWITCH.BY.NAME")]
    public void LoadSceneByMsg(object w = null, object l = null)
    {
        if (SWSNetworkManager.shared.CurMapInfo != null)
        {
            return;
        }
        // w must be a non-empty string; any other type becomes null and is ignored.
        var scn = w as string;
        if (string.IsNullOrEmpty(scn))
        {
            return;
        }

        AudioMgr.CriStopBgm();
        LoadSceneByName(scn);
    }

    public void LoadSceneFromList(int index) {
        if(index < 0 || index >= ListScenes.Count) {
            return;
        }

        LoadSceneByName(ListScenes[index]);
    }

    /// <summary>
    /// 重新載入當前關卡
    /// </summary>
    public void ReloadScene() {
        // Reloads by name, so the previous scene name becomes this scene and the save slot is
        // cleared.
        var scn = SceneManager.GetActiveScene().name;
        LoadSceneByName(scn);
    }

    /// <summary>
    /// Copies profile data first, then takes one of three paths: a network load that clears the
    /// slot unless notClearSaveSlot is set, a local load keeping the slot, or a local load clearing
    /// it.
    /// </summary>
    public void LoadSceneByProfile(ILevelProfile profile, bool notClearSaveSlot = false, bool loadNetwork = false) {
        if (profile == null) {
            return;
        }
        LoadProfileData(profile);

        if (loadNetwork) {
            NetworkLoadScene(profile.LevelSceneName, !notClearSaveSlot);
        } else {
            if (notClearSaveSlot) {
                LoadSceneByNameWithoutClearSlot(profile.LevelSceneName);
            } else {
                LoadSceneByName(profile.LevelSceneName);
            }
        }
    }

    public static void LoadProfileData(ILevelProfile profile) {
        if (profile == null) {
            return;
        }

        CrossSceneEnvironmentVariables crv = CrossSceneEnvironmentVariables.Current;
        if (crv != null) {
            crv.SandboxDefinedTroopList = profile.OverrideDefinedTroopList;
            crv.MapEditSaveData = profile.OverrideEditorSaveData;
            crv.StrMapSaveData = profile.StrMapSaveData;
            // New lists are built, so later edits do not change the profile's own collections.
            crv.ListAdditionalObjects = new List<GameObject>();
            crv.ListAdditionalObjects.AddRange(profile.AdditionalPrefab);
            crv.ListAdditionalMeshBakeObjects = new List<GameObject>();
            crv.ListAdditionalMeshBakeObjects.AddRange(profile.AdditionalMeshBakePrefab);
            crv.ListAdditioalPrefabNotDuplicate = new List<GameObject>();
            crv.ListAdditioalPrefabNotDuplicate.AddRange(profile.AdditionalPrefabNotDuplicate);
            crv.StrLevelID = profile.LevelID;

            // When the BGM cue changes, the playing BGM stops and the old cue sheet is removed
            // after a 0.5 second tween completes. The captured local keeps the old name after
            // BgmCueName is overwritten.
            if (crv.BgmCueName != profile.BGM) {
                AudioMgr.CriStopBgm();
                string originBGM = crv.BgmCueName;
                if (!string.IsNullOrWhiteSpace(originBGM)) {
                    LeanTween.value(0, 1, 0.5f).setOnComplete(() => {
                        CriAtom.RemoveCueSheet(originBGM);
                    });
                }
            }
            crv.BgmCueName = profile.BGM;

            crv.StatisticEnable = profile.StatisticEnable;
        }
    }

    public IEnumerator CoLoadSceneByProfile(ILevelProfileAsync profile, bool notClearSaveSlot = false) {
        if (profile == null) {
            yield break;
        }

        var crv = CrossSceneEnvironmentVariables.Current;
        // Assets are loaded into the current environment's reference list when one exists.
        if (crv != null) {
            // Old registered references are released before the new assets load into the same
            // list; the loop yields one frame at a time until the operation is done.
            crv.ReleaseAllRegisteredReferences(false);
            var operation = profile.LoadAllAssets(crv.ListLoadedReferences);

            ProgressBar?.StartLoadingProgress(operation);
            while (!operation.IsDone)
            {
                yield return null;
            }
        }

        // Assets are taken from each reference's Asset, and any that is not a GameObject becomes
        // null in the list. Unlike LoadProfileData, BGM and statistics settings are not copied
        // here.
        if (crv != null) {
            crv.SandboxDefinedTroopList = profile.OverrideDefinedTroopList;
            crv.MapEditSaveData = profile.OverrideEditorSaveData;
            crv.StrMapSaveData = profile.StrMapSaveData;
            crv.ListAdditionalObjects = new List<GameObject>();
            foreach(var pre in profile.AdditionalPrefab) {
                crv.ListAdditionalObjects.Add(pre.Asset as GameObject);
            }

            crv.ListAdditionalMeshBakeObjects = new List<GameObject>();
            foreach(var pre in profile.AdditionalMeshBakePrefab) {
                crv.ListAdditionalMeshBakeObjects.Add(pre.Asset as GameObject);
            }

            crv.ListAdditioalPrefabNotDuplicate = new List<GameObject>();
            foreach(var pre in profile.AdditionalPrefabNotDuplicate) {
                crv.ListAdditioalPrefabNotDuplicate.Add(pre.Asset as GameObject);
            }
            crv.StrLevelID = profile.LevelID;
        }

        // The scene load starts only after the assets are ready.
        if (notClearSaveSlot) {
            LoadSceneByNameWithoutClearSlot(profile.LevelSceneName);
        } else {
            LoadSceneByName(profile.LevelSceneName);
        }
    }
}

/// <summary>
/// Combines a progress getter and a completion test so a progress bar can poll them; a missing
/// getter reads as 0 progress and a missing test as never done.
/// </summary>
public class AsyncProgress {

    private System.Func<float> GetProgress;
    private System.Func<bool> GetComplete;

    public float Progress {
        get {
            if(GetProgress != null) {
                return GetProgress();
            }
            return 0;
        }
    }

    public bool IsDone {
        get {
            return GetComplete != null && GetComplete();
        }
    }

    public AsyncProgress(System.Func<float> progress, System.Func<bool> complete) {
        GetProgress = progress;
        GetComplete = complete;
    }
}
