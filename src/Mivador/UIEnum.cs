/*
 * Basic UI states: normal, hover, pressed and disabled.
 */
namespace Mivador {
    public enum UIEnum {
        Normal,
        Hover,
        Pressed,
        Disabled,
    }
}
