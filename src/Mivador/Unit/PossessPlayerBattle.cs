namespace Mivador.Unit
{
    /// <summary>
    /// The cool-down slots of a possessed soldier's attacks, passed to the possess controller as
    /// ints: 0 for the plain attack, 1 for the aimed one.
    /// </summary>
    public static class PossessPlayerBattle
    {
        public enum PossessAttactType
        {
            Attack = 0,
            Aim = 1
        }
    }
}
