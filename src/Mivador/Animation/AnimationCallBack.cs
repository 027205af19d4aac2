/*
 * Disables the Animator on this GameObject when DisabelAnimator is called, and does nothing if no
 * Animator is attached.
 */
using UnityEngine;

namespace Mivador.Animation
{
    /// <summary>
    /// 动画回调类
    /// </summary>
    public class AnimationCallBack : MonoBehaviour
    {
        //禁用动画机
        public void DisabelAnimator()
        {
            Animator anim = GetComponent<Animator>();
            if (anim != null)
            {
                anim.enabled = false;
            }
        }
    }
}
