/*
 * Shows a sequence of speech bubbles over one troop from a visual scripting graph. DoAction reads
 * the list of strings, finds the troop's view through the current DialogBubbleMgr and passes the
 * list as an array to AddDialogSet. The returned AsyncProgress is kept in _Progress. If IsWait is
 * true and a progress exists, CoDoAction waits frame by frame until IsDone and then yields Exit.
 */
using System.Collections;
using System.Collections.Generic;
using Unity.VisualScripting;
using UnityEngine;
namespace Mivador
{
    [UnitCategory("部队")]
    [UnitTitle("( Command ) 使用气泡对话(复数对话)")]
    [UnitSubtitle("")]
    [TypeIcon(typeof(IUnit))]
    public class BoltTroopBubbleDialogSet : BoltCustomUnitWithControlPort
    {
        [DoNotSerialize]
        [PortLabel("目标部队")]
        public ValueInput Troop { get; private set; }
        [DoNotSerialize]
        [PortLabel("对话文本列表")]
        public ValueInput Content { get; private set; }
        [DoNotSerialize]
        [PortLabel("是否等待结束 (等待对话结束后，动作结束)")]
        public ValueInput IsWait { get; private set; }
        protected AsyncProgress _Progress;
        protected bool _isWait;
        protected override void CustomDefinition()
        {
            Troop = ValueInput<Unit.Troop>("Troop");
            // No default is given, so the list must come from a connected port; DoAction calls
            // ToArray on it directly.
            Content = ValueInput<List<string>>("Content");
            IsWait = ValueInput("IsWait", true);
        }

        protected override void DoAction(Flow flow)
        {
            var troop = flow.GetValue<Unit.Troop>(Troop);
            if (troop == null)
                return;
            var contents = flow.GetValue<List<string>>(Content);
            _isWait = flow.GetValue<bool>(IsWait);
            var element = CurrentBaseT<UI.DialogBubbleMgr>.current.GetView(troop);
            if (element != null)
                _Progress = element.AddDialogSet(contents.ToArray());
        }
        protected override IEnumerator CoDoAction(Flow flow)
        {
            DoAction(flow);

            var progress = _Progress;
            if (progress != null && _isWait)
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
