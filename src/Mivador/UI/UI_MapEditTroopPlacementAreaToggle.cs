/*
 * Binds a toggle to the shared ForcePlaceTroop flag. On Start the toggle takes the flag's value,
 * and each later change writes back.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Mivador.UI
{
    public class UI_MapEditTroopPlacementAreaToggle : MonoBehaviour
    {
        public Toggle TogFreePlacement;

        void Start()
        {
            if(TogFreePlacement == null) {
                TogFreePlacement = GetComponentInChildren<Toggle>();
            }
            if(TogFreePlacement != null) {
                // All listeners are removed, including any set in the inspector, and isOn is set
                // before this listener is added so the initial value is not written back.
                TogFreePlacement.onValueChanged.RemoveAllListeners();
                if(CrossSceneEnvironmentVariables.Current != null) {
                    TogFreePlacement.isOn = CrossSceneEnvironmentVariables.Current.ForcePlaceTroop;
                }
                TogFreePlacement.onValueChanged.AddListener(OnTogFreePlacement);
            }
        }

        public void OnTogFreePlacement(bool val)
        {
            // Without a current environment the change is not stored anywhere.
            if (CrossSceneEnvironmentVariables.Current != null)
            {
                CrossSceneEnvironmentVariables.Current.ForcePlaceTroop = val;
            }
        }
    }

}// end namespace Mivador.UI
