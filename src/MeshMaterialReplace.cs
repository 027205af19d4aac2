/*
 * Inspector-only settings pairing a source and a target material with two inclusion flags; the
 * class itself has no behaviour.
 */
using UnityEngine;
using UnityEngine.Rendering;

public class MeshMaterialReplace : MonoBehaviour
{

    public Material MatOrg;
    public Material MatTarget;
    public bool IncludeInactive = false;
    public bool IncludeAnyMesh = false;

}
