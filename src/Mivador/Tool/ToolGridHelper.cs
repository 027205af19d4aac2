/*
 * Draws an editor-only reference grid on the XZ plane at world y = 0 when ShowGrid is on. A red
 * line runs along each axis. GridCount lines are drawn on each side in blue, with spacing
 * GridSize. Every line is shifted by GridSize/2 toward positive x and z.
 */
using UnityEngine;

namespace Mivador.Tool
{
	public class ToolGridHelper : MonoBehaviour
	{
        [Header("以零点为中心，单侧网格数量")]
        public Vector2Int GridCount = new Vector2Int(15, 15);
        [Header("网格尺寸")]
        public float GridSize = 2;

        [Header("是否显示网格")]
        public bool ShowGrid = false;

        void OnDrawGizmos()
        {
            if (!ShowGrid)
                return;

            Gizmos.color = Color.red;
            Vector3 v3From = Vector3.zero;
            Vector3 v3To = Vector3.zero;

            // With GridCount (15,15) and GridSize 2, the span runs from x = -29 to 31 and the red
            // line lies at z = 1.
            v3From.x = -GridCount.x * GridSize + GridSize / 2;
            v3To.x = GridCount.x * GridSize + GridSize / 2;
            v3From.z = v3To.z = GridSize / 2;
            Gizmos.DrawLine(v3From, v3To);

            Gizmos.color = Color.blue;
            // This x span stays the same for every blue line. The lines sit at z = 1 ± 2(t+1), for
            // example 3, -1, 5, -3 and so on out to 31 and -29.
            for (int t = 0; t < GridCount.y; ++t)
            {
                v3From.z = v3To.z = (t + 1) * GridSize + GridSize / 2;
                Gizmos.DrawLine(v3From, v3To);

                v3From.z = v3To.z = -(t + 1) * GridSize + GridSize / 2;
                Gizmos.DrawLine(v3From, v3To);
            }

            Gizmos.color = Color.red;
            // The z span is reset here and x is moved to GridSize/2, so the second half draws
            // vertical lines in the same way as the horizontal ones above.
            v3From.z = -GridCount.y * GridSize + GridSize / 2;
            v3To.z = GridCount.y * GridSize + GridSize / 2;
            v3From.x = v3To.x = GridSize / 2;
            Gizmos.DrawLine(v3From, v3To);

            Gizmos.color = Color.blue;
            for (int t = 0; t < GridCount.x; ++t)
            {
                v3From.x = v3To.x = (t + 1) * GridSize + GridSize / 2;
                Gizmos.DrawLine(v3From, v3To);

                v3From.x = v3To.x = -(t + 1) * GridSize + GridSize / 2;
                Gizmos.DrawLine(v3From, v3To);
            }
        }
    }
}
