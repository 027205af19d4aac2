/*
 * Reveals a list of hidden map nodes in the given order and can hold control flow until the reveal
 * finishes. The coroutine path calls the action to start the reveal and keeps its progress handle
 * and wait flag in fields. It then polls that handle once per frame before leaving through the
 * exit port.
 */
using Mivador.Campaign;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Unity.VisualScripting;

namespace Mivador
{
    /// <summary>
    /// 单元：揭示隐藏的节点
    /// </summary>
    [UnitTitle("(Command) 揭示隐藏的节点")]
    [UnitCategory("节点地图")]
    [UnitSubtitle("将原本隐藏的节点按顺序依次显示在地图上")]
    [TypeIcon(typeof(IUnit))]
    public class BoltNodeMapRevealNodes : BoltCustomUnitWithControlPort
    {
        /// <summary>
        /// Each DoAction call sets this field, and CoDoAction reads it right after, so one unit
        /// instance tracks only its latest reveal.
        /// </summary>
        protected AsyncProgress progress;

        protected bool _isWait;

        [DoNotSerialize]
        [PortLabel("节点列表(按显示顺序)")]
        public ValueInput ListNodeID { get; private set; }

        [DoNotSerialize]
        [PortLabel("是否等待结束 (等待全部节点显示完毕，动作结束)")]
        public ValueInput IsWait { get; private set; }

        protected override void CustomDefinition()
        {
            ListNodeID = ValueInput<List<string>>("ListNodeID");
            IsWait = ValueInput<bool>("IsWait", false);
        }

        protected override void DoAction(Flow flow)
        {
            List<string> listNodeID = flow.GetValue<List<string>>(ListNodeID);

            _isWait = flow.GetValue<bool>(IsWait);

            progress = MapNodeMgr.RevealNodes(listNodeID);
        }

        protected override IEnumerator CoDoAction(Flow flow)
        {
            DoAction(flow);

            // Without the wait flag, or when no progress handle came back, control passes to the
            // exit immediately while the reveal continues.
            if (_isWait && progress != null)
            {
                while (!progress.IsDone)
                {
                    yield return null;
                }
            }

            yield return Exit;
        }


    }
}
