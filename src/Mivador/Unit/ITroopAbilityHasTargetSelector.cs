namespace Mivador.Unit
{
    /// <summary>
    /// Marks an ability that opens a target picker before it triggers.
    /// </summary>
    public interface ITroopAbilityHasTargetSelector
    {
    }
}
