/*
 * Tags a toggle with the integer index that its page reads when the toggle is switched on.
 */
using UnityEngine;

namespace Mivador;

public class Network_Toggle_Index : MonoBehaviour
{
	public int Index;
}
