
/*
 * Condition unit that always reports false. CheckIsTrue ignores the flow and returns a constant,
 * and Definition adds nothing beyond the base ports.
 */
using UnityEngine;
using Unity.VisualScripting;
using JetBrains.Annotations;


namespace Mivador
{
	[UnitCategory("游戏")]
    [UnitTitle("是否为 Demo版本")]
    [UnitSubtitle("是否为 Demo版本")]
    [TypeIcon(typeof(bool))]

    public class BoltIsDemo : BoltConditionBase
    {

        protected override void Definition()
        {
            base.Definition();
        }

        protected override bool CheckIsTrue(Flow flow)
        {
            return false;
        }
    }
}
