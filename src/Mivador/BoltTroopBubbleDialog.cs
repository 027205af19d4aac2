/*
 * Shows a speech bubble above one troop from a visual scripting graph. DoAction finds the troop's
 * bubble view through the current DialogBubbleMgr and stores the AsyncProgress returned by
 * AddDialog in _Progress. CoDoAction copies that field and, when IsWait is true, yields one frame
 * at a time until the progress reports IsDone, then yields Exit.
 */
using System.Collections;
using System.Collections.Generic;
using Unity.VisualScripting;
using UnityEngine;
namespace Mivador
{
    [UnitCategory("部队")]
    [UnitTitle("( Command ) 使用气泡对话")]
    [UnitSubtitle("")]
    [TypeIcon(typeof(IUnit))]
    public class BoltTroopBubbleDialog : BoltCustomUnitWithControlPort
    {
        [DoNotSerialize]
        [PortLabel("目标部队")]
        public ValueInput Troop { get; private set; }
        [DoNotSerialize]
        [PortLabel("对话文本")]
        public ValueInput Content { get; private set; }
        [DoNotSerialize]
        [PortLabel("是否等待结束 (等待对话结束后，动作结束)")]
        public ValueInput IsWait { get; private set; }
        protected AsyncProgress _Progress;
        protected bool _isWait;
        protected override void CustomDefinition()
        {
            Troop = ValueInput<Unit.Troop>("Troop");
            Content = ValueInput<string>("Content", "");
            IsWait = ValueInput("IsWait", true);
        }

        protected override void DoAction(Flow flow)
        {
            var troop = flow.GetValue<Unit.Troop>(Troop);
            if (troop == null)
                return;
            var content = flow.GetValue<string>(Content);
            _isWait = flow.GetValue<bool>(IsWait);
            var element = CurrentBaseT<UI.DialogBubbleMgr>.current.GetView(troop);
            // When the manager has no view for the troop, no bubble is added and _Progress keeps
            // the value it already had.
            if (element != null)
                _Progress = element.AddDialog(content);
        }
        protected override IEnumerator CoDoAction(Flow flow)
        {
            DoAction(flow);

            // Copying to a local keeps the loop on this call's progress object even if _Progress
            // is reassigned while waiting.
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
