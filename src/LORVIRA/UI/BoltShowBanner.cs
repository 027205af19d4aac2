using Unity.VisualScripting;

namespace LORVIRA.UI
{
    /// <summary>
    /// Visual Scripting node that shows a localized notification banner.
    /// </summary>
    public class BoltShowBanner : Unit
    {
        [DoNotSerialize]
        public ControlInput input;
        [DoNotSerialize]
        public ControlOutput output;

        [DoNotSerialize]
        public ValueInput dbTable;//The database that the text we want is from
        [DoNotSerialize]
        public ValueInput key;//The keyText/key of the text we want from the database
        [DoNotSerialize]
        public ValueInput value;//The value for if we are trying to fill in variables
        [DoNotSerialize]
        public ValueInput duration;

        protected virtual void DefineInput()
        {
            // The looked-up text goes to Notification.ShowBanner with a null second argument.
            input = ControlInput("input", (flow) => {
                Notification.ShowBanner(
                    LocalizeUtil.GetLocalized(flow.GetValue<string>(dbTable), LocalizeUtil.Suffix,
                        flow.GetValue<string>(key), flow.GetValue<string>(value)), null);
                return output;
            });
        }

        protected override void Definition()
        {
            DefineInput();

            output = ControlOutput("output");

            // Default lookup reads the UI_Element table.
            dbTable = ValueInput<string>("dbTable", "UI_Element");
            key = ValueInput<string>("key", "KeyText");
            value = ValueInput<string>("value", "");
            duration = ValueInput<float>("duration", 3f);
        }
    }
}
