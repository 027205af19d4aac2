using UnityEngine;

namespace Mivador.UI
{
    /// <summary>
    /// Loads a saved map into the editor: CustomData when set, otherwise the save data handed over
    /// in CrossSceneEnvironmentVariables.
    /// </summary>
    public class UI_MapEditFileSaveLoad : MonoBehaviour
    {
        public TestMapSaveData CustomData;

        /// <summary>
        /// Hands the decoded map to TestTiledMapEdit, which loads it on its next update. Nothing
        /// happens without save data or an editor.
        /// </summary>
        public void LoadData()
        {
            var saveData = CustomData;
            if (saveData == null && CrossSceneEnvironmentVariables.Current != null)
            {
                saveData = CrossSceneEnvironmentVariables.Current.MapEditSaveData;
            }
            var editor = TestTiledMapEdit.current;
            if (saveData == null || editor == null)
            {
                return;
            }
            var mapData = TestTiledMapEdit.SaveDataFromStr(saveData.StrEncodedSaveData, true);
            if (mapData == null)
            {
                return;
            }
            editor.WFCSaveData = mapData;
            editor.LoadData = true;
        }
    }
}
