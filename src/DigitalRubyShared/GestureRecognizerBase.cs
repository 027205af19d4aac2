using System.Collections.Generic;

#pragma warning disable 1591

namespace DigitalRubyShared
{
    /// <summary>
    /// Raised when a recognizer's state changes; the recognizer is passed so one handler can serve
    /// several gestures.
    /// </summary>
    public delegate void GestureRecognizerStateUpdatedDelegate(GestureRecognizer gesture);

    /// <summary>
    /// Raised with the touches that drove the update, so a handler can read positions without
    /// querying the recognizer again.
    /// </summary>
    public delegate void GestureRecognizerUpdated(GestureRecognizer gesture, ICollection<GestureTouch> touches);

    /// <summary>
    /// Swipe direction
    /// </summary>
    public enum SwipeGestureRecognizerDirection
    {
        /// <summary>
        /// Left
        /// </summary>
        Left = 0,

        /// <summary>
        /// Right
        /// </summary>
        Right = 1,

        /// <summary>
        /// Down
        /// </summary>
        Down = 2,

        /// <summary>
        /// Up
        /// </summary>
        Up = 3,

        /// <summary>
        /// Left, Right, Up Down, in other words, any direction
        /// </summary>
        Any = 4,
    }

    /// <summary>
    /// Swipe end mode
    /// </summary>
    public enum SwipeGestureRecognizerEndMode
    {
        /// <summary>
        /// End immediately after first direction is recognized
        /// </summary>
        EndImmediately = 0,

        /// <summary>
        /// End immediately when swipe distance is met, stays in executing state with velocity if swipe goes beyond distance
        /// </summary>
        EndContinusously = 1,

        /// <summary>
        /// End only when touches end, stays in executing state regardless of swipe distance
        /// </summary>
        EndWhenTouchEnds = 2,
    }

    /// <summary>
    /// Touch phase
    /// </summary>
    public enum TouchPhase
    {
        /// <summary>
        /// Unknown
        /// </summary>
        Unknown = 0,

        /// <summary>
        /// Began
        /// </summary>
        Began = 1,

        /// <summary>
        /// Stationary
        /// </summary>
        Stationary = 2,

        /// <summary>
        /// Moved
        /// </summary>
        Moved = 3,

        /// <summary>
        /// Ended
        /// </summary>
        Ended = 4,

        /// <summary>
        /// Cancelled
        /// </summary>
        Cancelled = 5,
    }
}
