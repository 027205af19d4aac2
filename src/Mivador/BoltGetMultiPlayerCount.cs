/*
 * Outputs how many players are in the current game according to
 * SWSNetworkManager.PlayersPlayingGame, never less than one. Triggering the unit does nothing.
 */
using Unity.VisualScripting;
using UnityEngine;

namespace Mivador
{
    [TypeIcon(typeof(IUnit))]
    [UnitCategory("网络")]
    [UnitTitle("获取网络当前玩家数量(不包括观战者)")]
    [UnitSubtitle("获取网络当前玩家数量(不包括观战者)")]
    public class BoltGetMultiPlayerCount : BoltCustomSimpleUnitWithControlPort
    {
        /// <summary>
        /// 网络当前玩家数量
        /// </summary>
        [DoNotSerialize]
        [PortLabel("网络当前玩家数量")]
        public ValueOutput PlayerCount;

        protected override void CustomDefinition()
        {
            // Mathf.Max keeps the count at one or more. For example, an empty player collection
            // gives 1, and three players give 3.
            PlayerCount = ValueOutput<int>(
                nameof(PlayerCount),
                flow => Mathf.Max(1, Singleton<SWSNetworkManager>.shared.PlayersPlayingGame.Count)
            );
        }

        protected override void DoAction(Flow flow)
        {
        }
    }
}
