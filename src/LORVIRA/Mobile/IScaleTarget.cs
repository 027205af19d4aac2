/*
 * Contract for objects that report whether scaling applies and accept a scale delta.
 */
namespace LORVIRA.Mobile
{
    public interface IScaleTarget
    {
        bool InScaleRange { get; }

        void UpdateScale(float delta);
    }
}
