/*
 * Shows a timed popup message. On enable it waits Lifetime seconds of scaled time, then fires the
 * Animator's Hide trigger, whose animation calls OnHideEnd, or destroys the object at once when no
 * Animator is set.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

using LORVIRA.UI;

namespace Mivador.UI
{
    // 掛到 Bubble prefab 上面用的 Component
    public class BubbleMsgItem : MonoBehaviour
    {
        public PopupAdditionalMsg.EnumMsgType MsgType;              // 代表這是哪種樣式的 Prefab 用的
        public Text TxtContainer;                                   // 訊息所在的 Text 物件
        public Animator Ani;

        [HideInInspector] public float Lifetime = 1f;

        /// <summary>
        /// The coroutine reads Lifetime as it starts here, so Lifetime must be set before the
        /// object becomes active; every re-enable restarts the full wait.
        /// </summary>
        private void OnEnable()
        {
            this.StartCoroutine(this.CoHide());
        }

        public void UpdateMsg(PopupAdditionalMsg msg)
        {
            if (msg == null)
            {
                return;
            }

            if (this.TxtContainer != null)
            {
                this.TxtContainer.text = msg.Msg;
            }
        }

        private IEnumerator CoHide()
        {
            yield return new WaitForSeconds(this.Lifetime);

            if (this.Ani != null)
            {
                this.Ani.SetTrigger("Hide");
            }
            else
            {
                this.OnHideEnd();
            }
        }

        // Animation Event 也會呼叫到本函式
        public void OnHideEnd()
        {
            GameObject.Destroy(this.gameObject);
        }
    }
}
