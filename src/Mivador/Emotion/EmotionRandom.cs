/*
 * Hides all direct children in Awake and shows one chosen at random. If AnimationInterval is
 * positive, Start then swaps to a new random child at intervals. The interval is adjusted so the
 * swaps divide the parent EmotionInfo's Duration evenly. If the interval is not positive or there
 * are no children, the component removes itself and only the first choice stays visible.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace Mivador.Emotion
{
    /// <summary>
    /// 表情随机显示
    /// 假设容器下面有10个对象，我们每次只会随机显示其中一个对象
    /// </summary>
    public class EmotionRandom : MonoBehaviour
    {
        /// <summary>
        /// 动画间隔时间，小于等于零时不执行动画
        /// </summary>
        public float AnimationInterval = -1;

        /// <summary>
        /// 列表容器
        /// </summary>
        List<GameObject> _ListRand = new List<GameObject>();

        void Awake()
        {
            foreach (Transform child in transform)
            {
                child.gameObject.SetActive(false);
                _ListRand.Add(child.gameObject);
            }

            if (_ListRand.Count > 0)
                _ListRand[Random.Range(0, _ListRand.Count)].SetActive(true);
        }

        IEnumerator Start()
        {
            if (AnimationInterval <= 0 || _ListRand.Count == 0)
            {
                // Only this component is destroyed. The child shown in Awake stays visible.
                Destroy(this);
                yield break;
            }

            EmotionInfo emotionInfo = GetComponentInParent<EmotionInfo>();
            int rewrite = 0;
            if (null != emotionInfo && emotionInfo.Duration > 0)
            {
                // The truncated quotient is used to stretch the interval. With Duration 5 and
                // interval 2, rewrite is 2 and the interval becomes 2.5. With Duration 1 and
                // interval 2, rewrite is 0 and the interval becomes infinite.
                rewrite = (int)(emotionInfo.Duration / AnimationInterval);

                //将动画机的切换间隔适配为现有时间
                if (rewrite > 0)
                {
                    AnimationInterval = emotionInfo.Duration / rewrite;
                }
                else
                {
                    AnimationInterval = float.PositiveInfinity;
                }
            }

            // The loop runs rewrite-1 times because of the pre-decrement. Duration 3 with interval
            // 1 gives two swaps, at 1s and 2s. When no EmotionInfo with a positive Duration is
            // found, rewrite stays 0 and the loop body never runs.
            while (--rewrite > 0)
            {
                yield return new WaitForSeconds(AnimationInterval);

                foreach (var go in _ListRand)
                {
                    go.SetActive(false);
                }

                _ListRand[Random.Range(0, _ListRand.Count)].SetActive(true);
            }
        }
    }
}
