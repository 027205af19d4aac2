// Stand-in for the Fingers touch-gesture plug-in (DigitalRubyShared): the recognizer and touch types its delegates name.
namespace DigitalRubyShared
{
    public class GestureRecognizer
    {
    }

    public struct GestureTouch
    {
    }
}
