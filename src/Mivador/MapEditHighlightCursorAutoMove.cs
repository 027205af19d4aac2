/*
 * Keeps a highlight marker over the tile the map editor reports, driven only by two message-center
 * callbacks. The mode-change message sets a flag that is true only for the "Select" mode. Each
 * info-panel update then either shows the marker at the grid position of the received TileSaveData
 * or hides it. The object registers in Awake and starts hidden.
 */
using UnityEngine;

namespace Mivador
{
    /// <summary>
    /// 将一个指示格子的GameObject通过消息的方式吸附在MapEditor中选中的Tile上
    /// </summary>
    public class MapEditHighlightCursorAutoMove : MonoBehaviour
    {
        private bool _isActive;

        private void Awake()
        {
            Share<MessageCenter>.shared.Register(this);
            gameObject.SetActive(false);
        }
        private void OnDestroy()
        {
            Share<MessageCenter>.shared.UnRegister(this, false);
        }

        /// <summary>
        /// 自动更新位置
        /// </summary>
        /// <param name="w">未使用</param>
        /// <param name="l">消息中的对象，一个用来指定坐标的<see cref="TileSaveData"/></param>
        [OnMessage("WM_MAP_EDITOR_UPDATE_INFO_PANEL")]
        public void AutoUpdatePosition(object w, object l)
        {
            // A payload that is not a TileSaveData, or any update outside Select mode, hides the
            // marker.
            if (l is not TileSaveData ti || !_isActive) {
                gameObject.SetActive(false);
                return;
            }
            gameObject.SetActive(true);
            transform.position = GameUtility.GridIndex2PositionV3(ti.Pos);
        }

        /// <summary>
        /// 改变当前Activate状态
        /// </summary>
        /// <param name="w">String类型，为模式名称</param>
        /// <param name="l">未使用</param>
        [OnMessage("WM_MAP_EDITOR_MODE_CHANGE")]
        public void ToggleActivate(object w, object l)
        {
            var md = w as string;
            _isActive = md == "Select";
        }
    }
}
