/*
 * Shows the player's coin resource every frame. The root panel is hidden in Awake and on scene
 * reset, and stays hidden until the count first goes above zero; Update never hides it again.
 */
using Mivador;
using UnityEngine;
using UnityEngine.UI;

namespace Mivador.UI
{
    public class UI_BattleUI_Coins : MonoBehaviour
    {
        public GameObject GORoot;
        public Text TxtCoins;

        void Awake()
        {
            Share<MessageCenter>.shared.Register(this);

            OnSceneReset();
        }

        void OnDestroy()
        {
            Share<MessageCenter>.shared.UnRegister(this);
        }

        [OnMessageAttribute("WM.GAME.RESETSCENE")]
        void OnSceneReset(object w = null, object l = null)
        {
            if (GORoot != null)
                GORoot.gameObject.SetActive(false);
        }

        void Update()
        {
            int coins = InGamePlayerResourcesMgr.GetPlayerResource(InGamePlayerResourcesMgr.EnumResourceType.Coin);
            if (TxtCoins != null)
            {
                TxtCoins.text = coins.ToString();
            }
            if (GORoot != null && coins > 0)
                GORoot.gameObject.SetActive(true);
        }
    }
}
