/*
 * Level bar visual contract with flash, show, highlight and blink toggles.
 */
namespace LORVIRA.UI
{
    public interface IUpgradeLevelBar
    {
        void Flash();

        void Show(bool isOn);

        void Highlight(bool isOn);

        void Blink(bool enable);
    }
}
