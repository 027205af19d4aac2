/*
 * A visual-scripting node that, when its control input fires, reads a message id and asks
 * Notification to hide the popup with that id, then continues to its output port. Blank or
 * whitespace ids skip the hide call but still pass control on.
 */
using Unity.VisualScripting;

namespace LORVIRA.UI
{
    public class BoltHideMessage : Unit
    {
        [DoNotSerialize]
        public ControlInput input;

        [DoNotSerialize]
        public ControlOutput output;

        [DoNotSerialize] 
        public ValueInput messageId;

        protected override void Definition()
        {
            input = ControlInput("input", (flow) =>
            {
                var msg = flow.GetValue<string>(messageId);
                if(!string.IsNullOrWhiteSpace(msg))
                {
                    Notification.HideMessage(msg);
                }
                
                return output;
            });
            
            output = ControlOutput("output");

            messageId = ValueInput<string>("message id", string.Empty);
        }
    }
}
