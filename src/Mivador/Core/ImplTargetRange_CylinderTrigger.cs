/*
 * Uses the transform's scale as the target range: setting the range scales all three axes
 * uniformly to that value, and reading it returns only the x scale.
 */
using UnityEngine.Rendering.Universal;
using UnityEngine;
using Mivador.Unit;

namespace Mivador.Core
{
    public class ImplTargetRange_CylinderTrigger : MonoBehaviour, ITargetRange
    {
        float ITargetRange.Range
        {
            get
            {
                return transform.localScale.x;
            }
            set
            {
                transform.localScale = Vector3.one * value;
            }
        }
    }
}
