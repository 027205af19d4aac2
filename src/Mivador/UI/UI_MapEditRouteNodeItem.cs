/*
 * Shows one route node as a list entry: Init stores the node's index and grid position and writes
 * the position as text.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Mivador.UI
{
    public class UI_MapEditRouteNodeItem : MonoBehaviour
    {
        public System.Action<int> ActionOnSelectNode;
        public int NodeIdx;
        public Vector3Int NodePos;

        [UnityEngine.Space(10f)]
        public Text TxtNodePos;

        public void Init(int nodeIdx, Vector3Int node)
        {
            NodeIdx = nodeIdx;
            NodePos = node;
            if (TxtNodePos != null)
            {
                // Vector3Int.ToString writes the position in the form (x, y, z).
                TxtNodePos.text = node.ToString();
            }
        }
    }
}
