/*
 * Draws the x, y and z axes with three line renderers, each as a polyline with one point per grid
 * step along its direction. The steps are scaled by GameUtility.GridSize and shifted by Offset.
 * The map-resize message supplies the size, which is enlarged before drawing.
 */
using UnityEngine;

namespace Mivador
{
    public class MapEditAxisIndicator : MonoBehaviour
    {
        public LineRenderer LRAxisX;
        public LineRenderer LRAxisY;
        public LineRenderer LRAxisZ;
        public Vector3 Offset;

        void Awake()
        {
            Share<MessageCenter>.shared.Register(this, true);
        }

        private void OnDestroy()
        {
            Share<MessageCenter>.shared.UnRegister(this, false);
        }

        public void UpdateAxis(Vector3Int size)
        {
            UpdateAxis(LRAxisX, size.x, Vector3.right * GameUtility.GridSize.x);
            UpdateAxis(LRAxisY, size.y, Vector3.up * GameUtility.GridSize.y);
            UpdateAxis(LRAxisZ, size.z, Vector3.forward * GameUtility.GridSize.z);
        }

        public void UpdateAxis(LineRenderer axis, int length, Vector3 dir)
        {
            // A missing renderer is skipped, so any subset of axes can be assigned.
            if (axis == null) return;

            // A length of 0 leaves the line empty; a negative length throws when the array is
            // allocated.
            var positions = new Vector3[length];
            for (int i = 0; i < length; i++)
            {
                // For example, length 3 on x with a grid x of 2 gives Offset, Offset+(2,0,0) and
                // Offset+(4,0,0).
                positions[i] = dir * i + Offset;
            }

            axis.positionCount = length;
            axis.SetPositions(positions);
        }
        
        [OnMessage("WM_MAP_EDITOR_RESIZE")]
        public void OnMsgUpdateAxis(object w, object l)
        {
            // w must be a boxed Vector3Int, or the unboxing cast throws.
            var size = (Vector3Int) w;
            UpdateAxis(size + Vector3Int.one.x0z() + Vector3Int.one);
        }
    }
}
