/*
 * Lists text border styles, with Normal as the zero default.
 */
namespace Mivador.Campaign {
    public enum EnumTextBorder {
        Normal,
        Weak,
        Angry,
        Justice,
        Fake,
    }
}
