/*
 * Draws a half-transparent yellow box in the editor, 10% larger than a grid cell and centred half
 * a cell above this position.
 */
using Mivador;
using UnityEngine;

public class WFCReplacedTileMarker : MonoBehaviour
{

    private void OnDrawGizmos()
    {
        Gizmos.color = new Color(1, 1, 0, 0.5f);
        Gizmos.DrawCube(transform.position + Vector3.up * GameUtility.GridSize.y / 2, GameUtility.GridSize * 1.1f);
    }
}
