/*
 * Shows a visual-novel style dialog as a troop command in a visual scripting graph. DoAction reads
 * the dialog asset and the optional friendly and enemy troops, and takes each troop's customized
 * portrait. It then opens the dialog on the current UI_AVGDialog with a callback that sets
 * isCommandFinish. CoDoAction runs DoAction and, if IsWait was true, polls isCommandFinish once
 * per frame before yielding Exit. The flag is shared between the callback and the coroutine, so
 * DoAction must clear it before the dialog opens.
 */
using Mivador.Campaign;
using System.Collections;
using System.Collections.Generic;
using Unity.VisualScripting;
using UnityEngine;
namespace Mivador
{
    [UnitCategory("部队")]
    [UnitTitle("( Command ) 使用AVG风格对话")]
    [UnitSubtitle("")]
    [TypeIcon(typeof(IUnit))]
    public class BoltTroopAVGDialog : BoltCustomUnitWithControlPort
    {
        [DoNotSerialize]
        [PortLabel("对话文本")]
        public ValueInput Content { get; private set; }
        [DoNotSerialize]
        [PortLabel("友方部队")]
        public ValueInput FriendlyTroop { get; private set; }
        [DoNotSerialize]
        [PortLabel("敌方部队")]
        public ValueInput EnemyTroop { get; private set; }
        [DoNotSerialize]
        [PortLabel("是否等待结束 (等待对话结束后，动作结束)")]
        public ValueInput IsWait { get; private set; }
        protected bool _isWait;
        protected override void CustomDefinition()
        {
            Content = ValueInput<AVGDialog>("Content", null);
            FriendlyTroop = ValueInput<Unit.Troop>("FriendlyTroop", null);
            EnemyTroop = ValueInput<Unit.Troop>("EnemyTroop", null);
            IsWait = ValueInput("IsWait", true);
        }

        protected override void DoAction(Flow flow)
        {
            var dialog = flow.GetValue<AVGDialog>(Content);
            // IsWait is read before the null check, so a missing dialog still records the wait
            // choice. Because isCommandFinish is then set true, the wait loop ends at once.
            _isWait = flow.GetValue<bool>(IsWait);
            if (dialog == null)
            {
                isCommandFinish = true;
                return;
            }
            var friendlyTroop = flow.GetValue<Unit.Troop>(FriendlyTroop);
            var enemyTroop = flow.GetValue<Unit.Troop>(EnemyTroop);
            UI.PortraitData friendlyPortrait = null;
            UI.PortraitData enemyPortrait = null;
            // A missing troop leaves its portrait null, and that null is passed on to
            // InitFromPortrait unchanged.
            if (friendlyTroop != null)
                friendlyPortrait = friendlyTroop.Data.CustomizedPortrait;
            if(enemyTroop != null)
                enemyPortrait = enemyTroop.Data.CustomizedPortrait;
            isCommandFinish = false;
            CurrentBaseT<UI.UI_AVGDialog>.current.InitFromPortrait(dialog.Item, () => { isCommandFinish = true; }, friendlyPortrait, enemyPortrait);
        }
        protected bool isCommandFinish = true;
        protected override IEnumerator CoDoAction(Flow flow)
        {
            DoAction(flow);

            if (_isWait)
            {
                while (!isCommandFinish)
                {
                    yield return null;
                }
            }
            yield return Exit;
        }
    }
}
