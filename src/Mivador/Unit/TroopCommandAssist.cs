/*
 * Declares an empty component with no fields or behaviour.
 */
using UnityEngine;

namespace Mivador.Unit
{
    public class TroopCommandAssist : MonoBehaviour
    {
    }
}
