/*
 * Holds an emotion's AttackTransform and a Duration that EmotionRandom reads to fit its switch
 * interval.
 */
using UnityEngine;

namespace Mivador.Emotion
{
    /// <summary>
    /// 表情信息
    /// </summary>
    public class EmotionInfo : MonoBehaviour
    {
        public Transform AttackTransform;
        [HideInInspector]
        public float Duration = 0;
    }

}
