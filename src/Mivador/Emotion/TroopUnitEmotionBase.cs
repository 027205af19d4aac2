/*
 * Finds its TroopUnit in the parents during Awake. ShowEmotion asks the EmotionMgr instance picked
 * by UnitKey to show an emotion on that unit. UnitKey returns an empty string here, and subclasses
 * can override it to choose another instance.
 */
using System;
using System.Collections;
using UnityEngine;
using Mivador.Unit;

namespace Mivador.Emotion
{
    /// <summary>
    /// 表情按加载类
    /// </summary>
    public class TroopUnitEmotionBase : MonoBehaviour
    {
        protected TroopUnit _tu;
        void Awake()
        {
            _tu = GetComponentInParent<TroopUnit>();
        }

        /// <summary>
        /// 获取单位键值（若返回null，则使用默认单位）
        /// </summary>
        protected virtual string UnitKey() { return string.Empty; }

        /// <summary>
        /// 显示表情
        /// </summary>
        /// <param name="emotionKey">表情Key</param>
        /// <param name="duration">持续时间</param>
        public virtual void ShowEmotion(string emotionKey, float duration, string borderKey = null)
        {
            var key = UnitKey();
            // UnitKey() is called again here, and that second value picks the EmotionMgr instance.
            // _tu is null if no TroopUnit was found in the parents during Awake.
            Share<EmotionMgr>.Instance(UnitKey()).ShowEmotion(_tu, emotionKey, borderKey, duration);
        }

        void OnDestroy()
        {
        }

        /// <summary>
        /// Loops forever. Each pass waits a random 5–10 s, shows "Bread" with the "Think" border
        /// for a random 2–5 s, then waits another 8 s.
        /// </summary>
        IEnumerator CoEmotion()
        {
            while (true)
            {
                yield return new WaitForSeconds(UnityEngine.Random.Range(5f, 10f));
                ShowEmotion("Bread", UnityEngine.Random.Range(2f, 5f), "Think");
                yield return new WaitForSeconds(8);
            }
        }
    }
}
