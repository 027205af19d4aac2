/*
 * Declares a component with no fields or behaviour of its own.
 */
using UnityEngine;
using Mivador.UI;
using Mivador;
using UnityEngine.UI;

public class UI_MercenaryTavernItem : MonoBehaviour
{

}
