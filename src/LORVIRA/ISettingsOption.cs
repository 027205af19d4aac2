/*
 * Settings option that reports whether it changed and can restore itself.
 */
namespace LORVIRA
{
    public interface ISettingsOption
    {
        bool Changed { get; }

        void Restore();
    }
}
