/*
 * Inspector settings for a visual effect: where on the target it is placed, whether it follows the
 * target, and whether it is removed at once when stopped.
 */
using UnityEngine;

namespace Mivador
{
    public class VisualEffectDescription: MonoBehaviour
    {
        public enum VisualEffectPositionEnum
        {
            Head,
            MassCenter,
            Foot,
            SkinnedMesh,
        }

        [Header("特效停止时，是否立即移除该对象。 false 则先调用  stopParticle ，然后稍等一段时间再移除该对象")]
        public bool RemoveImmediatelyWhenStop;

        [Header("visual effect position")]
        public VisualEffectPositionEnum VisualEffectPosition = VisualEffectPositionEnum.MassCenter;

        [Header("是否附着在目标上")]
        public bool AttachToTarget = true;
    }
}
