/*
 * Shows a ground marker sized to the army's drop radius while a drag is in progress and slows game
 * time until the drag ends. BeginDrag and EndDrag use the same time-scale key, so EndDrag sets
 * that key back to 1.
 */
using Mivador;
using Mivador.Unit;
using LORVIRA.Mobile.UI;
using UnityEngine;

namespace LORVIRA.Mobile
{
    public class AimDragHandler : MonoBehaviour, IDragEventReceiver
    {
        [SerializeField]
        private float defaultSize = 25f;

        public void BeginDrag(DragAndDrop ctrl)
        {
            int radius = TroopMgr.shared.Army.GetDropRadius();
            // With no positive radius the marker stays hidden, but time is still slowed.
            if (radius > 0)
            {
                var pos = GameUtility.GridIndex2PositionV3(TroopMgr.shared.Army.GetDropCenter());
                pos.y += GameUtility.GridSize.y;
                transform.position = pos;

                var scale = Vector3.one;
                // Matches the marker's diameter to the radius relative to defaultSize: radius 50
                // with defaultSize 25 gives 100 / 25 = scale 4 on both x and z.
                scale.x = radius * 2 / defaultSize;
                scale.z = scale.x;
                transform.localScale = scale;

                gameObject.SetActive(true);
            }

            MivadorTimeScaleMgr.shared.SetTimeScale("SlowDown_TroopSelect", 0.2f, -1f, 50);
        }

        public void EndDrag(DragAndDrop ctrl)
        {
            gameObject.SetActive(false);
            MivadorTimeScaleMgr.shared.SetTimeScale("SlowDown_TroopSelect", 1f, -1f, 50);
        }
    }
}
