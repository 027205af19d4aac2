/*
 * Shows or hides a linked GameObject to match the Toggle on this object; Inverse reverses the
 * mapping.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Mivador
{
    //開啟這個toggle時，讓關聯的對象可以開或不開
    public class UI_Toggle_GameObject_Checkmark_onOff: MonoBehaviour
    {
        public GameObject GO;
        public bool Inverse;
        Toggle tog;     
        /// <summary>
        /// Applies the starting state in Awake, then follows each change. Does nothing if this
        /// object has no Toggle.
        /// </summary>
        public void Awake()
        {
            tog = GetComponent<Toggle>();
            if (null != tog)
            {
                ShowMark(tog.isOn);    
                tog.onValueChanged.AddListener((isOn) =>
                {
                    ShowMark(isOn);
                });
            }            
        }       
        void ShowMark(bool show)
        {
            if (null == GO)
            {
                return;
            }
            // The shown state is always read from the Toggle itself, so the argument only matters
            // as far as it equals tog.isOn.
            show = tog.isOn;
            if (Inverse)
            {
                show = !show;
            }
            GO.SetActive(show);
        }
    }
}
