/*
 * Holds a public reference to a mark GameObject and has no behaviour of its own.
 */
using UnityEngine;

public class InteractiveObj_SelectingMark : MonoBehaviour
{
    public GameObject mark;
}
