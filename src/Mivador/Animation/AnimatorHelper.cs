/*
 * Wraps either one Animator or an AnimatorList so callers can drive several animators as one. Init
 * binds both from a GameObject's own components and keeps a copy of the single animator's
 * controller for RestoreAnimatorController. Every setter, the enabled property and GetSpeed use
 * the same rule. If an AnimatorList is bound, every animator in its list is used and the single
 * animator is reached only through that list. Otherwise the single animator is used, and if
 * neither is bound the call does nothing. Init puts the single animator into the list, so the two
 * paths never drive separate sets of animators.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Mivador.Unit;

namespace Mivador.Animation
{
    /// <summary>
    /// Inspector-filled list of animators that AnimatorHelper drives together when this component
    /// sits on the bound GameObject.
    /// </summary>
    public class AnimatorList : MonoBehaviour
    {
        public List<Animator> Anims = new List<Animator>();
    }

    /// <summary>
    /// 动画组件模块的帮助类
    /// </summary>
    public class AnimatorHelper
    {
        public Animator AnimSingle;
        public AnimatorList AnimMulti;

        //置位状态，true可执行动画,false将动作暂停
        public bool enabled
        {
            set
            {
                if (AnimMulti != null)
                {
                    foreach (Animator anim in AnimMulti.Anims)
                    {
                        anim.enabled = value;
                    }
                }
                else if (AnimSingle != null)
                {
                    AnimSingle.enabled = value;
                }
            }
        }


        //当前动画运行程序的备份
        public RuntimeAnimatorController m_runtimeAnimatorController;

        //初始化绑定（不再调用GetComponentsInChildren，暂时只允许获取自身携带的一个动画机和动画机列表）
        public void Init(GameObject go)
        {
            AnimSingle = go.GetComponent<Animator>();
            AnimMulti = go.GetComponent<AnimatorList>();

            // When both components exist, the GameObject's own Animator is put at index 0 if it is
            // not already listed. The list branch ignores AnimSingle, so without this step that
            // animator would never be driven.
            if (AnimMulti != null && AnimSingle != null)
            {
                if (!AnimMulti.Anims.Contains(AnimSingle))
                    AnimMulti.Anims.Insert(0, AnimSingle);
            }

            // The controller is saved only when a single Animator exists, so
            // RestoreAnimatorController does nothing for an object that has only an AnimatorList.
            if (AnimSingle != null)
            {
                m_runtimeAnimatorController = AnimSingle.runtimeAnimatorController;
            }
        }

        //还原动画机
        public void RestoreAnimatorController()
        {
            // Puts back the controller captured in Init if something swapped it out. This needs
            // Init to have run on an object with an Animator.
            if (AnimSingle != null && m_runtimeAnimatorController != null)
            {
                AnimSingle.runtimeAnimatorController = m_runtimeAnimatorController;
            }
        }

        //获取动画机的动画速度(键为动画机的名称与ID,值为动画速度)
        public Dictionary<string, float> GetSpeed()
        {
            // A new dictionary is built on each call. It is empty when no animator is bound.
            var dict = new Dictionary<string, float>();

            if (AnimMulti != null)
            {
                foreach (Animator anim in AnimMulti.Anims)
                {
                    // List keys join the object name and instance ID with no separator, for
                    // example "Horse" with ID -1234 gives "Horse-1234". Animators on same-named
                    // objects stay apart because their IDs differ.
                    dict[$"{anim.gameObject.name}{anim.GetInstanceID()}"] = anim.speed;
                }
            }
            else if (AnimSingle != null)
            {
                // The single-animator key puts an underscore between name and ID, for example
                // "Horse_-1234", unlike the list keys above.
                dict[$"{AnimSingle.gameObject.name}_{AnimSingle.GetInstanceID()}"] = AnimSingle.speed;
            }

            return dict;
        }

        //设置动画速度，默认为1.0
        public void SetSpeed(float speed)
        {
            // The speed is applied to every bound animator. Use ResetSpeed or SetSpeed(1) to
            // return to normal playback.
            if (AnimMulti != null)
            {
                foreach (Animator anim in AnimMulti.Anims)
                {
                    anim.speed = speed;
                }
            }
            else if (AnimSingle != null)
            {
                AnimSingle.speed = speed;
            }
        }

        //重置动画速度，1.0
        public void ResetSpeed()
        {
            if (AnimMulti != null)
            {
                foreach (Animator anim in AnimMulti.Anims)
                {
                    anim.speed = 1;
                }
            }
            else if (AnimSingle != null)
            {
                AnimSingle.speed = 1;
            }
        }

        /// <summary>
        /// 设置动画机的布尔值
        /// </summary>
        /// <param name="name">布尔值参数的名称</param>
        /// <param name="value">布尔值参数的新值</param>
        public void SetBool(string name, bool value)
        {
            // The same parameter name is set on every animator in the list, so each controller in
            // the list needs a bool parameter with this name.
            if (AnimMulti != null)
            {
                foreach (Animator anim in AnimMulti.Anims)
                {
                    anim.SetBool(name, value);
                }
            }
            else if (AnimSingle != null)
            {
                AnimSingle.SetBool(name, value);
            }
        }

        /// <summary>
        /// 设置动画机的浮点参数
        /// </summary>
        public void SetFloat(string name, float value)
        {
            if (AnimMulti != null)
            {
                foreach (Animator anim in AnimMulti.Anims)
                {
                    anim.SetFloat(name, value);
                }
            }
            else if (AnimSingle != null)
            {
                AnimSingle.SetFloat(name, value);
            }
        }

        //设置动画层权重
        public void SetLayerWeight(int layer, float weight)
        {
            // The layer index is used as-is on each animator, so every bound controller needs at
            // least layer+1 layers for the weight to apply to the same layer.
            if (AnimMulti != null)
            {
                foreach (Animator anim in AnimMulti.Anims)
                {
                    anim.SetLayerWeight(layer, weight);
                }
            }
            else if (AnimSingle != null)
            {
                AnimSingle.SetLayerWeight(layer, weight);
            }
        }

        //动画跳转
        public void SetTrigger(string name)
        {
            if (AnimMulti != null)
            {
                foreach (Animator anim in AnimMulti.Anims)
                {
                    anim.SetTrigger(name);
                }
            }
            else if (AnimSingle != null)
            {
                AnimSingle.SetTrigger(name);
            }
        }

        //动画跳转
        public void SetTrigger(int id)
        {
            // The id is an integer parameter ID, as produced by Animator.StringToHash, and it is
            // forwarded unchanged to each animator.
            if (AnimMulti != null)
            {
                foreach (Animator anim in AnimMulti.Anims)
                {
                    anim.SetTrigger(id);
                }
            }
            else if (AnimSingle != null)
            {
                AnimSingle.SetTrigger(id);
            }
        }

        /// <summary>
        /// 设置动画机整数类型参数
        /// </summary>
        /// <param name="name">整数参数名称</param>
        /// <param name="value">整数参数新值</param>
        public void SetInteger(string name, int value)
        {
            if (AnimMulti != null)
            {
                foreach (Animator anim in AnimMulti.Anims)
                {
                    anim.SetInteger(name, value);
                }
            }
            else if (AnimSingle != null)
            {
                AnimSingle.SetInteger(name, value);
            }
        }

        //重设动画
        public void ResetTrigger(string name)
        {
            // Clears a pending trigger on every bound animator, so a trigger set earlier but not
            // yet consumed does not fire later.
            if (AnimMulti != null)
            {
                foreach (Animator anim in AnimMulti.Anims)
                {
                    anim.ResetTrigger(name);
                }
            }
            else if (AnimSingle != null)
            {
                AnimSingle.ResetTrigger(name);
            }
        }

        //重设动画
        public void ResetTrigger(int id)
        {
            if (AnimMulti != null)
            {
                foreach (Animator anim in AnimMulti.Anims)
                {
                    anim.ResetTrigger(id);
                }
            }
            else if (AnimSingle != null)
            {
                AnimSingle.ResetTrigger(id);
            }
        }
    }
}
