/*
 * An empty component that declares no fields or behaviour.
 */
using Mivador.UI;
using Mivador;
using Mivador.Unit;
using UnityEngine;

public class FormationTest : MonoBehaviour
{


}
