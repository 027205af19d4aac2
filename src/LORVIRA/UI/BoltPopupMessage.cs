/*
 * A visual-scripting node, built on BoltShowBanner, that shows a timed popup through
 * Notification.ShowMessage instead of a banner. The text is localized from table, key and value
 * ports from the base class. This node adds a message id port and three optional extra-info ports.
 * DefineInput replaces the input handler. Definition creates the id port before the base ports and
 * the extra-info ports after them.
 */
using Unity.VisualScripting;

namespace LORVIRA.UI
{
    public class BoltPopupMessage : BoltShowBanner
    {
        [DoNotSerialize]
        public ValueInput messageId;
        
        [DoNotSerialize]
        [PortLabel("包含额外信息(bool)")]
        public ValueInput HasAdditionalMsg { get; private set; }

        [DoNotSerialize] 
        [PortLabel("信息类型(Enum)")]
        public ValueInput AdditionalMsgType { get; private set; }
        
        [DoNotSerialize] 
        [PortLabel("信息内容(string)")]
        public ValueInput AdditionalMsgContent { get; private set; }

        protected override void DefineInput()
        {
            input = ControlInput("input", (flow) =>
            {
                // LocalizeUtil.Suffix is passed through as given; only the table, key and value
                // come from ports.
                var msg = LocalizeUtil.GetLocalized(flow.GetValue<string>(dbTable), LocalizeUtil.Suffix,
                    flow.GetValue<string>(key), flow.GetValue<string>(value));
                var id = flow.GetValue<string>(messageId);
                var duration = flow.GetValue<float>(this.duration);
                var hasAdditional = flow.GetValue<bool>(HasAdditionalMsg);
                PopupAdditionalMsg popupAdditionalMsg = null;
                // The type and content ports are read only when the flag is true; otherwise null
                // reaches ShowMessage, and the popup then hides its extra-info text.
                if (hasAdditional)
                {
                    var additionalMsgType = flow.GetValue<PopupAdditionalMsg.EnumMsgType>(AdditionalMsgType);
                    var additionalMsg = flow.GetValue<string>(AdditionalMsgContent);
                    popupAdditionalMsg = new PopupAdditionalMsg(additionalMsgType, additionalMsg);
                }
                
                Notification.ShowMessage(msg, duration, id, popupAdditionalMsg);
                
                return output;
            });
        }

        protected override void Definition()
        {
            messageId = ValueInput<string>("message id", string.Empty);
            base.Definition();
            HasAdditionalMsg = ValueInput<bool>(nameof(HasAdditionalMsg), false);
            // Defaults mean an unconnected node shows no extra info, and if the flag alone is set,
            // a Coin line with empty text.
            AdditionalMsgType =
                ValueInput<PopupAdditionalMsg.EnumMsgType>(nameof(AdditionalMsgType), PopupAdditionalMsg.EnumMsgType.Coin);
            AdditionalMsgContent = ValueInput<string>(nameof(AdditionalMsgContent), "");
        }
    }
}
