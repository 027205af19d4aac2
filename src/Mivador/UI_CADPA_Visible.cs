/*
 * Shows the CADPA button when this object is enabled. When it is disabled, it hides the button and
 * the dialog unless a Title object is active in the hierarchy. Each side runs only if its flag is
 * set.
 */
using UnityEngine;

namespace Mivador
{
    public class UI_CADPA_Visible : MonoBehaviour
    {
        public bool ShowButtonWhenEnable, HideButtonWhenDisable;
        public GameObject CADPAButton, CADPADialog, Title;
        
        protected void OnEnable()
        {
            if (ShowButtonWhenEnable)
            {
                CADPAButton.SetActive(true);
            }
        }
        
        protected void OnDisable()
        {
            if (HideButtonWhenDisable)
            {
                if (null != Title && Title.activeInHierarchy)
                {
                    return;
                }
                CADPAButton.SetActive(false);
                CADPADialog.SetActive(false);
            }
        }
    }
}
