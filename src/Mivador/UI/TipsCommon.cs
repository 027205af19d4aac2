/*
 * Shows a hover tip while the pointer is over this element and hides it when the pointer leaves or
 * the object is disabled. Without GoDlg it borrows the shared "Default" tip view from TipsMgr,
 * stamps it with this object's instance ID and fills it with Title and Content. With GoDlg it
 * shows that object instead. Either way the tip is placed at this transform's position plus
 * Offset, scaled from a 1920x1080 reference to the current screen.
 */
using System;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace Mivador.UI
{
    public class TipsCommon : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler
    {
        public GameObject GoDlg;
        
        public String Title;

        [TextArea(10, 20)]
        public string Content;

        public Vector2 Pivot = new Vector2(0.5f,0f);
        public Vector2 Offset = new Vector2(0f,100f);
        
        private TipsCommonView _lastTip;
        /// <summary>
        /// Treats disabling as a pointer exit, so a tip does not stay up for an element that can no
        /// longer receive exit events.
        /// </summary>
        private void OnDisable()
        {
            OnPointerExit(null);
        }
        
        public void OnPointerEnter(PointerEventData eventData)
        {
            if (null == TipsMgr.current)
            {
                return;
            }
            if (GoDlg == null)
            {
                if (_lastTip == null)
                {
                    var ret = TipsMgr.current.Tip("Default");
                    if (ret == null)
                    {
                        return;
                    }
                    _lastTip = ret.GetComponent<TipsCommonView>();   
                }
                _lastTip.OwnerInstanceID = gameObject.GetInstanceID();
                _lastTip.SetPivot(Pivot.x,Pivot.y);
                // Example: Offset (0, 100) on a 1280x720 screen gives 100 * 720 / 1080 ≈ 66.7
                // units up.
                var xOffset = Offset.x * Screen.width / 1920;
                var yOffset = Offset.y * Screen.height / 1080;
                _lastTip.transform.position = transform.position + new Vector3(xOffset,yOffset,0) ;
                _lastTip.Show(Title,Content,                _lastTip.transform.position);
            }
            else
            {
                GoDlg.SetActive(true);
                var rectTransform = GoDlg.GetComponent<RectTransform>();
                if (rectTransform != null)
                {
                    var pivot = rectTransform.pivot;
                    pivot.x = Pivot.x;
                    pivot.y = Pivot.y;
                    rectTransform.pivot = pivot;
                }
                var xOffset = Offset.x * Screen.width / 1920;
                var yOffset = Offset.y * Screen.height / 1080;
                GoDlg.transform.position = transform.position + new Vector3(xOffset,yOffset,0) ;
            }
        }

        public void OnPointerExit(PointerEventData eventData)
        {
            if (_lastTip != null)
            {
                // The view is shared, so another element may have taken it since; only the current
                // owner hides it, but the reference is dropped either way.
                if (_lastTip.OwnerInstanceID == gameObject.GetInstanceID())
                {
                    _lastTip.gameObject.SetActive(false);    
                }
                _lastTip = null;
                
            }
            
            if (GoDlg != null)
            {
                GoDlg.SetActive(false);    
            }
            
        }
    }
}
