/*
 * Carries SettleDelay, the real-time seconds the result controller waits before loading the menu,
 * and registers itself with MVCConnector on Awake.
 */
using Mivador;
using UnityEngine;
using UnityEngine.UI;
using Mivador.UI;

namespace Mivador.Game
{
    public class GameLevelStatisticView : MonoBehaviour
    {
        public float SettleDelay = 5;

        #region life-cycle
        private void Awake()
        {
            MVCConnector.InstantiateMVC(this);
        }
        #endregion
    }
}
