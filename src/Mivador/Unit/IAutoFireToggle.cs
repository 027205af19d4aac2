namespace Mivador.Unit
{
    /// <summary>
    /// A siege weapon that can fire on its own.
    /// </summary>
    public interface IAutoFireToggle
    {
        bool IsAutoFire { get; }

        void ToggleAutoFire(bool target_status);
    }
}
