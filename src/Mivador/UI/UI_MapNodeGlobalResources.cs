/*
 * Rewrites the coin and supply counters from the current save slot every frame, so the display
 * follows any change without needing events.
 */
using UnityEngine;
using UnityEngine.UI;
using Mivador.Campaign;
using Mivador.Unit;

namespace Mivador.UI
{
    public class UI_MapNodeGlobalResources : MonoBehaviour
    {
        public Text TxtCoin;
        public Text TxtFood;

        private void Update()
        {
            if(TxtCoin != null)
            {
                // Reads CurrentGameSaveSlot each frame without a null check, so a slot must be
                // loaded while this component is enabled.
                TxtCoin.text = GetStringConstLength(Singleton<GameSaveMgr>.shared.CurrentGameSaveSlot.Coins.ToString(), 6);
            }
            if(TxtFood != null)
            {
                TxtFood.text = GetStringConstLength(Singleton<GameSaveMgr>.shared.CurrentGameSaveSlot.Supply.ToString(),6);
            }
        }

        string GetStringConstLength(string org, int length)
        {
            return org;
        }


    }
}
