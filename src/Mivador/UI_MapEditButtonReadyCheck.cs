/*
 * Each frame, when CheckTroopPlace is set, enables the button only while
 * UI_PreDefinedTroopItem.GlobalTotalPlacedTroopCount is above zero. Otherwise it leaves the
 * button's interactable state alone.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Mivador
{
    public class UI_MapEditButtonReadyCheck : MonoBehaviour
    {
        public Button BtnTarget;

        public bool CheckTroopPlace;



        private void Awake()
        {
            // Falls back to a Button on the same object.
            if(this.BtnTarget == null)
            {
                BtnTarget = GetComponent<Button>();
            }
        }

        private void Update()
        {
            if (this.BtnTarget != null)
            {
                if (CheckTroopPlace)
                {
                    BtnTarget.interactable = UI.UI_PreDefinedTroopItem.GlobalTotalPlacedTroopCount > 0;
                }
            }
        }
    }
}
