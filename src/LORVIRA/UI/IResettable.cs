/*
 * Selectable UI element contract that exposes active and on state, reset and select.
 */
namespace LORVIRA.UI
{
    public interface IResettable
    {
        bool Active { get; }

        bool IsOn { get; }

        void Reset();

        void Select();
    }
}
