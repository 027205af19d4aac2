namespace Mivador.Unit
{
    /// <summary>
    /// Marks an ability that belongs to a toggle group, keyed by its GroupID.
    /// </summary>
    public interface ITroopAbilityToggleGroup
    {
    }
}
