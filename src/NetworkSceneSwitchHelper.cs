/*
 * Watches Photon room-property changes to choose the next level and, on the master client, load it
 * for the room. A KeyLevelProfile change looks up a level profile by name, or clears it when the
 * value is empty. A SwitchScene change loads that profile's data, then has the master start
 * loading a scene, and feeds the load progress to the optional progress bar. Nothing happens while
 * SceneSwitcher is unassigned.
 */
using Mivador;
using Photon.Pun;
using ExitGames.Client.Photon;

using UnityEngine;
using static UI_SceneSwitcher;

public class NetworkSceneSwitchHelper : MonoBehaviourPunCallbacks
{
    public UI_SceneSwitcher SceneSwitcher;
    public UI_LoadingProgressBarController ProgressBar;
    public MenuLevelSelectProfile NextLevelProfile;

    public override void OnRoomPropertiesUpdate(Hashtable propertiesThatChanged)
    {        
        if(SceneSwitcher == null)
        {
            return;
        }

        object nextLevelID;
        string next_level_str;
        // Both keys can arrive in one update, and the profile is read first so that the switch
        // below uses the new profile.
        if (propertiesThatChanged.ContainsKey("KeyLevelProfile") 
            && propertiesThatChanged.TryGetValue("KeyLevelProfile", out nextLevelID))
        {
            next_level_str = nextLevelID as string;
            if (!string.IsNullOrEmpty(next_level_str))
            {
                NextLevelProfile = MapProfileMgr.shared[next_level_str];
            }
            else
            {
                NextLevelProfile = null;
            }
        }

        object switch_scene;
        if (propertiesThatChanged.ContainsKey("SwitchScene") 
            && propertiesThatChanged.TryGetValue("SwitchScene", out switch_scene))
        {
            bool switched = false;
            // 先加载s资源依赖
            UI_SceneSwitcher.LoadProfileData(NextLevelProfile);
            if (PhotonNetwork.IsMasterClient)
            {
                string levelName = string.Empty;
                if(NextLevelProfile != null)
                {
                    levelName = NextLevelProfile.LevelSceneName;
                }
                else
                {
                    // Without a profile, the SwitchScene value is cast to bool here, so it must be
                    // a boolean; when true, the current map's scene ID is loaded.
                    if((bool)switch_scene)
                    {
                        levelName = SWSNetworkManager.shared.CurMapInfo.SceneID;
                    }                
                }
                if (!string.IsNullOrEmpty(levelName))
                {
                    PhotonNetwork.LoadLevel(levelName);
                    switched = true;
                }
            }

            // Only the master client can have switched set, so other clients show no progress from
            // this handler.
            if (ProgressBar != null && switched)
            {
                // Loading counts as done when progress is approximately 1 or above it, which
                // allows for float rounding just under 1.
                var p = new AsyncProgress(() => { return PhotonNetwork.LevelLoadingProgress; }, () => { return Mathf.Approximately(PhotonNetwork.LevelLoadingProgress, 1f) || PhotonNetwork.LevelLoadingProgress > 1f; });
                ProgressBar.StartLoadingProgress(p);
            }
            
        }
        
    }

}
