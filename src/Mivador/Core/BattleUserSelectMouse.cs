/*
 * Tracks the left mouse button across Update calls, recording where it went down and its latest or
 * release position. Hold and AreaSelect are only current if Update is called every frame, and Cam
 * is simply stored for callers.
 */
using UnityEngine;

namespace Mivador.Core
{
    public class BattleUserSelectMouse : BattleUserSelectInterface
    {
        private bool _mousePress = false;

        public Camera Cam {
            get;
            set;
        }

        public bool Hold
        {
            get
            {
                return _mousePress;
            }
        }

        /// <summary>
        /// The first two branches both run on the press frame, so down and up start equal and the
        /// rectangle has zero size until the mouse moves.
        /// </summary>
        public void Update()
        {
            // 判斷滑鼠事件，送給隊伍規劃用
            if (Input.GetMouseButton(0) && !_mousePress)
            {
                _mousePress = true;
                _posMouseDown = Vector2.zero;
                _posMouseDown.x = Input.mousePosition.x; _posMouseDown.y = Input.mousePosition.y;
            }
            if (Input.GetMouseButton(0) && _mousePress)
            {
                _posMouseUp = Vector2.zero;
                _posMouseUp.x = Input.mousePosition.x; _posMouseUp.y = Input.mousePosition.y;
            }
            if (false == Input.GetMouseButton(0) && _mousePress)
            {
                _mousePress = false;
                _posMouseUp = Vector2.zero;
                _posMouseUp.x = Input.mousePosition.x; _posMouseUp.y = Input.mousePosition.y;
            }
        }

        Vector2 _posMouseDown = Vector2.zero;
        Vector2 _posMouseUp = Vector2.zero;

        /// <summary>
        /// Min and max make the rectangle valid for a drag in any direction. For example, down at
        /// (100,50) and up at (40,80) give min (40,50) and max (100,80).
        /// </summary>
        public Rect AreaSelect
        {
            get
            {
                return new Rect
                {
                    min = new Vector2(
                        Mathf.Min(_posMouseDown.x, _posMouseUp.x),
                        Mathf.Min(_posMouseDown.y, _posMouseUp.y)),
                    max = new Vector2(
                        Mathf.Max(_posMouseDown.x, _posMouseUp.x),
                        Mathf.Max(_posMouseDown.y, _posMouseUp.y))
                };
            }
        }
    }
}
