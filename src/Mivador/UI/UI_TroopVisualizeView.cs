/*
 * Holds the inspector-assigned texts, images, portrait helper and preview spawner that the troop
 * visualize model writes to, plus the preview rebuild delay. It connects itself to its model on
 * Awake.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Mivador.UI
{
    public class UI_TroopVisualizeView : PanelBaseView
    {
        [Header("组件配置")]
        public Text TextName;
        public Text TextTroopType;
        public Text TextLevel;
        public Text TextExp;
        public Image ImageBarExp;
        public Image ImagePortrait;
        public PortraitRectHelper PortraitHelper;
        public MapEditTroopSpawnMarkController PreviewSpawner;
        public RawImage ImageTroopPreview;
        public Transform PreviewContainer;

        /// <summary>
        /// Seconds of real time. At zero or less the rebuild coroutine never yields, so it finishes
        /// inside the StartCoroutine call.
        /// </summary>
        [Header("刷新预览延迟")]
        public float RefreshDelay;

        void Awake()
        {
            MVCConnector.InstantiateMVC(this);
        }
    }
}
