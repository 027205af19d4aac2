/*
 * Renders a troop spawn setup from a dedicated camera into an off-screen texture and returns it as
 * a Texture2D for use as a preview image. GenerateSnapshot briefly turns on this object and the
 * optional ground, draws one frame into the shared 512×512 render texture, and then restores the
 * camera target and the ground state. GenerateHeroSnapshot wraps it so that only one troop is
 * shown.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

namespace Mivador.UI
{
    public class UI_MapEditTroopSnapshotGenerate : CurrentBaseT<UI_MapEditTroopSnapshotGenerate>
    {
        public new Camera TargetCamera;
        public MapEditTroopSpawnMarkController SpawnMark;

        RenderTexture _RT;
        public UI_PreviewCameraControl CameraControl;

        public GameObject GOGround;

        /// <summary>
        /// Activating the object first also runs Awake on its first activation, which creates _RT
        /// before Render uses it. The camera's own target texture is saved and put back so that its
        /// normal output is not redirected.
        /// </summary>
        public Texture2D GenerateSnapshot(WFCTroopSpawnConfig config, bool showGround = true)
        {
            gameObject.SetActive(true);
            SpawnMark.SetSpawnMark(config, null, null, true);
            var origGround = false;
            if (GOGround != null)
            {
                origGround = GOGround.activeSelf;
                GOGround.SetActive(showGround);
            }
            if (this.CameraControl != null) {
                this.CameraControl.ResetCameraState();
            }

            var backup = TargetCamera.targetTexture;
            TargetCamera.targetTexture = _RT;
            TargetCamera.Render();
            TargetCamera.targetTexture = backup;
            gameObject.SetActive(false);

            if (GOGround != null)
            {
                GOGround.SetActive(origGround);
            }
            // The pixels are read from _RT only after the camera has been restored; every call
            // reuses the same render texture.
            return _RT.RenderTexture2Texture2D();
        }

        public Texture2D GenerateHeroSnapshot(WFCTroopSpawnConfig config, bool showGround = true)
        {
            // TroopCount is changed on the caller's config itself, so it is restored after the
            // render. For example, a count of 12 becomes 1 for the snapshot and is then set back
            // to 12.
            var prevTroopCount = 0;
            if (config != null)
            {
                prevTroopCount = config.TroopCount;
                config.TroopCount = 1;
            }
            var ret = GenerateSnapshot(config, showGround);
            if (config != null)
            {
                config.TroopCount = prevTroopCount;
            }
            return ret;
        }

        void Awake()
        {
            base.Awake();

            // The 24 is the depth buffer bit count, so the 3D troop models are depth-sorted in the
            // snapshot.
            _RT = new RenderTexture(512,512,24, RenderTextureFormat.ARGB32);
        }


    }
}
