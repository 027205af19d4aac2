/*
 * Holds the icon parent and count label of one kill row.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Mivador.Game
{
    public class UI_BattleUI_KillCountItem : MonoBehaviour
    {
        public Transform Root = null;
        public Text TxtCount = null;
    }
}
