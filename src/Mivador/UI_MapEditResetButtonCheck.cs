/*
 * Hides the target button in Multiplayer game mode and shows it otherwise. The mode is checked
 * every frame, but SetActive is called only when the result changes.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Mivador
{
    public class UI_MapEditResetButtonCheck : MonoBehaviour
    {
        public Button BtnTarget;

        public bool CheckMultiplayer = true;

        /// <summary>
        /// Starts true, so the first call happens only when Multiplayer is detected.
        /// </summary>
        private bool _active = true;

        private void Awake()
        {
            if(this.BtnTarget == null)
            {
                // GetComponentInChildren also checks this object itself.
                BtnTarget = GetComponentInChildren<Button>();
            }
        }

        private void Update()
        {
            if (!CheckMultiplayer)
            {
                return;
            }

            bool _newActive = !(Singleton<GameSaveMgr>.shared.CurrentGameMode == GameSaveMgr.GameMode.Multiplayer);
            if (this._active != _newActive)
            {
                if (this.BtnTarget != null)
                {
                    this.BtnTarget.gameObject.SetActive(_newActive);
                }
                this._active = _newActive;
            }
        }
    }


}
