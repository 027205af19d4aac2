/*
 * Holds an Icon sprite and a CanPlaceUnit flag, with no behaviour of its own.
 */
using UnityEngine;
using UnityEngine.UI;
using Mivador.Unit;
using Mivador;

public class MiniMapIcon : MonoBehaviour
{
    public Sprite Icon;
    public bool CanPlaceUnit;
}
