/*
 * Overrides Show so each non-null object in ListObjects is left active, and only the one at the
 * given index is visible: it gets scale one and every other object gets scale zero.
 */
using UnityEngine;

namespace Mivador.Core
{
    /// <summary>
    /// 该版本在隐藏的情况下，不关闭物体，而是将其缩放为零
    /// </summary>
    public class GameObjectActiveSwitchV2 : GameObjectActiveSwitch
    {
        public override void Show(int index)
        {
            int idx = 0;
            foreach (var go in ListObjects)
            {
                if (null != go)
                {
                    go.SetActive(true);
                    go.transform.localScale = (idx == index ? Vector3.one : Vector3.zero);
                }
                ++idx;
            }
        }
    }
}
