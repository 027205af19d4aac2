/*
 * Activation flag for a unit function component. Activate writes the value into an Rcbool, then
 * pushes the result into a change notifier whose handler relays changes to OnValueChange
 * subscribers.
 */
namespace Mivador.Unit
{
    public class UnitFunctionComponentActive
    {
        public event MivadorValueChangedNotifyBool.OnValueChangedType OnValueChange;
        MivadorValueChangedNotifyBool _valueChangedNotifier = new MivadorValueChangedNotifyBool();

        public UnitFunctionComponentActive()
        {
            _valueChangedNotifier.OnValueChanged += delegate (bool old, bool cur)
            {
                if (OnValueChange != null)
                    OnValueChange(old, cur);
            };
        }

        Rcbool _value = new Rcbool();
        public bool Active { get { return _value.Value; } }
        public void Activate(bool active, bool forceSetValue = false)
        {
            // Forced setting resets the stored value first; a forced false is only that reset.
            if (forceSetValue)
            {
                _value.Reset();
                if (active == true)       //当激活时，去改变它。 当为假时, 不做任何事,使值保持默认false
                {
                    _value.Value = active;
                }
            }
            else
            {
                _value.Value = active;
            }

            // The notifier gets the resulting value, not the argument, so subscribers see what the
            // Rcbool actually holds.
            _valueChangedNotifier.Value = _value.Value;
        }
    }
}
