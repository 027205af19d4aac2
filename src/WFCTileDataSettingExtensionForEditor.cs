/*
 * Holds a HasSelCol flag and a SelCol colour, both set in the Inspector.
 */
using UnityEngine;

public class WFCTileDataSettingExtensionForEditor : MonoBehaviour
{
    public bool HasSelCol;
    public Color SelCol;
}
