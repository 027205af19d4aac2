/*
 * Loop modes numbered 0 to 2: all, random or single.
 */
namespace LORVIRA
{
    public enum LoopMode
    {
        All = 0x0,
        Random = 0x1,
        Single = 0x2,
    }
}
