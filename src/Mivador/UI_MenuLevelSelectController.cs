/*
 * Holds a list of level-select profiles and, on the game result message, marks a level complete in
 * saved progress. The level ID comes from the cross-scene variables when they hold one, otherwise
 * from the inspector field. Progress is stored as UTF-8 JSON under a fixed key: it is read,
 * updated, written back, then published to the level-select controller.
 */
using System.Collections.Generic;
using Mivador;
using Mivador.UI;
using UnityEngine;
using UnityEngine.AddressableAssets;
using UnityEngine.UI;

namespace Mivador
{
    public class MenuLevelList : ScriptableObject
    {
        public List<MenuLevelSelectProfile> ListLevels;
    }

    public class UI_LevelCompleteStatusUpdater : MonoBehaviour
    {
        public string LevelID;
        private void Awake()
        {
            Share<MessageCenter>.shared.Register(this);
        }
        private void OnDestroy()
        {
            Share<MessageCenter>.shared.UnRegister(this);
        }
        
        [OnMessage("WM.GAME.RESULT")]
        public void SetLevelStatus(object w, object l)
        {
            if (CrossSceneEnvironmentVariables.Current != null && !string.IsNullOrEmpty(CrossSceneEnvironmentVariables.Current.StrLevelID))
            {
                LevelID = CrossSceneEnvironmentVariables.Current.StrLevelID;
            }
            // w is cast to int and read as a win mask; nothing is saved unless group 0 won.
            if (!GameServiceMgr.GetWinStatusFromMaskByGroupID((int)w, 0)) return;
            var dataBytes = GameSaveMgr.shared.Storage.Load("LEVEL_COMPLETE_SAVE_DATA");
            string jStr = dataBytes != null ? System.Text.Encoding.UTF8.GetString(dataBytes) : null;
            LevelProgressRecord record = null;
            if (!string.IsNullOrEmpty(jStr))
            {
                record = JsonUtility.FromJson<LevelProgressRecord>(jStr);
            }
            // Missing or empty save data starts a fresh record, so the first win creates the
            // entry.
            record ??= new LevelProgressRecord();
            record.SetLevelStatus(LevelID, true);
            var jStr2 = JsonUtility.ToJson(record);
            GameSaveMgr.shared.Storage.Save("LEVEL_COMPLETE_SAVE_DATA", System.Text.Encoding.UTF8.GetBytes(jStr2));
            // The controller's static progress is replaced with the saved record, so it matches
            // what was written.
            UI_MenuLevelSelectController.LevelProgress = record;
        }
    }

}
