/*
 * The root of the mercenary scene's UI, attached to the Canvas it toggles. Message handlers switch
 * a blur quad on or off, which also blocks camera input while shown. Others show or hide the
 * canvas, closing every panel when it is hidden, or close all panels directly. Awake caches the
 * Canvas and registers the component with the MessageCenter. Start moves the blur quad under the
 * scene camera.
 */
using Cinemachine;
using Mivador.Unit;
using LORVIRA;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Mivador.UI
{
    public class UI_Scene_Mercenary_Configure : MonoBehaviour
    {
        [Header("UI组件")]
        public UI_MercenaryTavernView MercenaryTavern;
        public Button ButtonOpenTavern;
        public Button ButtonCloseTavern;

        public UI_Panel_HeroPropertiesView HeroProperties;
        public UIMarketPlaceView MarketPlace;

        public UI_Panel_Equipment EquipmentPanel;
        public Button ButtonOpenEquipment;
        public Button ButtonCloseEquipment;


        [Header("其他组件")]
        [SerializeField]
        private GameObject BlurQuad;

        private Canvas MercenaryCanvas;
        
        [OnMessage("WM_UI_SWITCH_BLUR_EFFECT")]
        protected void OnSwitchBlurEffect(object w = null, object l = null)
        {
            // A boxed bool sets the state explicitly. A null or non-bool argument toggles the
            // current state instead.
            bool? tarValue = w as bool?;
            if (tarValue == null)
            {
                BlurQuad.SetActive(!BlurQuad.activeSelf);
            }
            else
            {
                BlurQuad.SetActive((bool)tarValue);
            }
            // Camera control input is ignored for exactly as long as the blur quad is active.
            CurrentBaseT<PlatformSpecificController>.current.IgnoreCameraControlInput = BlurQuad.activeSelf;
        }

        [OnMessage("WM_UI_SWITCH_MERCENARY_UI")]
        protected void OnSwitchUICanvas(object w = null, object l = null)
        {
            bool? tarValue = w as bool?;
            if (tarValue == null)
            {
                MercenaryCanvas.enabled = !MercenaryCanvas.enabled;
            }
            else
            {
                MercenaryCanvas.enabled = (bool)tarValue;
            }
            // Hiding the canvas also closes its panels, so they start closed when it is shown
            // again.
            if(MercenaryCanvas.enabled == false)
            {
                CloseAllPanel();
            }
        }

        [OnMessage("WM_UI_MERCENARY_PANEL_CLOSE_ALL")]
        protected void OnCloseAll(object w = null, object l = null)
        {
            CloseAllPanel();
        }
        /// <summary>
        /// The null-conditional calls skip fields left unassigned. The tavern and equipment buttons
        /// return to their "open" state.
        /// </summary>
        public void CloseAllPanel()
        {
            MarketPlace?.ClosePanel();
            MercenaryTavern?.ClosePanel();
            ButtonOpenTavern?.gameObject.SetActive(true);
            ButtonCloseTavern?.gameObject.SetActive(false);
            HeroProperties?.ClosePanel();
            EquipmentPanel?.ClosePanel();
            ButtonOpenEquipment?.gameObject.SetActive(true);
            ButtonCloseEquipment?.gameObject.SetActive(false);
        }
        /// <summary>
        /// Passing the value boxes it as a bool, so the handler takes its explicit branch rather
        /// than toggling.
        /// </summary>
        public void SwitchUICanvas(bool value)
        {
            OnSwitchUICanvas(value);
        }

        public void OnClickEquipment()
        {
            EquipmentPanel?.OpenPanel();
        }

        void Awake()
        {
            MercenaryCanvas = GetComponent<Canvas>();
            Share<MessageCenter>.shared.Register(this, true);
        }

        /// <summary>
        /// Parenting with worldPositionStays false keeps the quad's local offset, so it follows the
        /// camera.
        /// </summary>
        IEnumerator Start()
        {
            BlurQuad.transform.SetParent(CurrentBaseT<CameraController>.current.Cam.transform, false);
            yield break;
        }

        void OnDestroy()
        {
            Share<MessageCenter>.shared.UnRegister(this);
        }
    }
}
