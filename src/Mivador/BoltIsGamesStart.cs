
/*
 * Condition unit reporting whether the game has started, based on the current GameServiceMgr's
 * bGameStart flag.
 */
using UnityEngine;
using Unity.VisualScripting;
using JetBrains.Annotations;


namespace Mivador
{
	[UnitCategory("游戏")]
    [UnitTitle("游戏是否开始")]
    [UnitSubtitle("游戏是否开始")]
    [TypeIcon(typeof(bool))]

    public class BoltIsGamesStart : BoltConditionBase
    {

        protected override void Definition()
        {
            base.Definition();
        }

        protected override bool CheckIsTrue(Flow flow)
        {
            // False when no manager exists.
            return GameServiceMgr.current?.bGameStart ?? false;
        }
    }
}
