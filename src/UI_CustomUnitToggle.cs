/*
 * Component with only a private Animator field and no methods.
 */
using UnityEngine;
using UnityEngine.UI;

public class UI_CustomUnitToggle : MonoBehaviour
{
    Animator _Animator;
}
