/*
 * Runs the editor's save dialog: it checks the map name, takes a camera snapshot as the thumbnail,
 * and writes the current map through MapEditSaveDataMgr. OpenPanel sets saveType (0 for autosave,
 * 1 otherwise), then fills in the name field and the snapshot. When autosaving a map that already
 * has a file, it saves immediately without waiting for input. OnNameInput keeps _CurrentName, the
 * confirm button and the warning in step. OnClickSave uses _CurrentName, which OnPanelOpen sets
 * through OnNameInput.
 */
using UnityEngine;
using UnityEngine.UI;
using System.IO;
namespace Mivador.UI
{
    public class UI_PanelSaveMapData : MonoBehaviour
    {
        TestTiledMapEdit editor;
        public UI_MapEditSaveDataItem ItemPreview;
        public InputField InputMapDataName;
        public Button BtnConfirm;
        public Button BtnCancel;
        public GameObject GORoot;
        public Image ImgSnapshot;

        public GameObject GOWarningIllegalName;
        string _CurrentName;
        bool _thumbnailUpdateFlag;
        public void OnClickSave()
        {
            OnClickSave(false);
        }

        /// <summary>
        /// With saveType 0 every save is forced to overwrite. With 1 the argument is used, and the
        /// parameterless OnClickSave passes false, so a manual save drops the link to the existing
        /// file.
        /// </summary>
        int saveType = 0;
        public void OnClickSave(bool overwrite)
        {
            if (editor == null) editor = TestTiledMapEdit.current;
            if (editor == null)
            {
                return;
            }

            var data = editor.CurrentMapData;
            if(saveType==0) overwrite = true;
            if (CheckName(_CurrentName))
            {
                // The thumbnail passed in is the static snapshot taken when the panel opened, not
                // a new capture.
                editor.PrepareSaveData(_currentThumbnail);

                data.MapDataName = _CurrentName;
                SaveMapData(data, overwrite);

                // The panel closes only after a valid name is saved; an invalid name leaves it
                // open with nothing written.
                ClosePanel();
            }
        }

        public FileInfo SaveMapData(WFCTiledMapData mapData, bool overwrite)
        {
            if (mapData != null)
            {
                if (!overwrite)
                {
                    // When not overwriting, LocalFileInfo is cleared before the manager receives
                    // the data, which detaches it from the file it came from.
                    mapData.LocalFileInfo = null;
                }
                return Singleton<MapEditSaveDataMgr>.shared.SaveMapData(mapData, null);
            }
            return null;
        }

        public bool CheckName(string name)
        {

            // A name is valid only when it is non-empty and WordFilter.CheckStr returns false; a
            // true result from the filter rejects it.
            bool status = !string.IsNullOrEmpty(name);
            if (status)
            {
                status = !WordFilter.CheckStr(name, false);
            }

            return status;
        }

        public void OnNameInput(string name)
        {
            _CurrentName = name;
            bool status = CheckName(name);

            if (BtnConfirm != null)
            {
                BtnConfirm.interactable = status;
               
            }
            if(GOWarningIllegalName != null)
            {
                GOWarningIllegalName.SetActive(!status);
            }

        }


        public void OnPanelOpen()
        {
            if (editor == null) editor = TestTiledMapEdit.current;
            if (editor != null && InputMapDataName !=null)
            {
                InputMapDataName.text = editor.CurrentMapData.MapDataName;
                OnNameInput(editor.CurrentMapData.MapDataName);
            }
            updateSnapshot();
        }

        /// <summary>
        /// Static, so every instance shares the latest snapshot; GetCurrentSnapShot overwrites it
        /// on each call.
        /// </summary>
        private static Texture2D _currentThumbnail;
        public static Texture2D GetCurrentSnapShot()
        {
      
            // The capture is a 360 by 240 ARGB32 temporary texture in sRGB.
            RenderTexture tempTexture = RenderTexture.GetTemporary(360, 240, 32, RenderTextureFormat.ARGB32, RenderTextureReadWrite.sRGB); ;

            Camera targetCam = CurrentBaseT<LORVIRA.CameraController>.current.Cam;
            RenderTexture oriTexture = targetCam.targetTexture;
            RenderTexture oriActiveTexture = RenderTexture.active;
            // The camera's target, depth and the active render texture are saved and restored
            // around a single manual Render, so normal rendering is unchanged. Depth 100 applies
            // only to this capture.
            float oriDepth = targetCam.depth;
            targetCam.targetTexture = tempTexture;
            RenderTexture.active = tempTexture;
            targetCam.depth = 100;
            targetCam.Render();
            
            targetCam.targetTexture = oriTexture;
            RenderTexture.active = oriActiveTexture;
            targetCam.depth = oriDepth;
            // The texture is copied into a Texture2D before the temporary render texture is
            // released back to the pool.
            _currentThumbnail = MivadorTextureUtility.RenderTexture2Texture2D(tempTexture);
            RenderTexture.ReleaseTemporary(tempTexture);
            return _currentThumbnail;
        }


        void updateSnapshot()
        {
            GetCurrentSnapShot();


            if (ImgSnapshot != null)
            {
                ImgSnapshot.sprite = MivadorTextureUtility.SpriteFromTexture2D(_currentThumbnail);
            }
        }



        public void OpenPanel(bool autoSave)
        {

            if (GORoot != null)
            {
                GORoot.gameObject.SetActive(true);
            }

            if (autoSave)
            {
                saveType = 0;
            }
            else
            {
                saveType = 1;
            }

            OnPanelOpen();

            // The editor field was filled by OnPanelOpen just above.
            var mapData = editor.CurrentMapData;

            MapEditEscapeController.current.RegisterAction(ClosePanel, "SAVE_PANEL_OPEN");

            // An immediate save happens only for an autosave of a map that already has a file;
            // otherwise the dialog stays open for the user to name it.
            if (autoSave && mapData != null && mapData.LocalFileInfo != null)
            {
                OnClickSave(autoSave);
            }
        }

        public void ClosePanel()
        {
            if (GORoot != null)
            {
                GORoot.gameObject.SetActive(false);
            }
            MapEditEscapeController.current.UnregisterAction("SAVE_PANEL_OPEN");
        }
    }
}
