namespace LORVIRA
{
    /// <summary>
    /// Troop group IDs of the sides, as TroopColorMgr and the spawn data count them.
    /// </summary>
    public static class TaskForce
    {
        /// <summary>
        /// The player's own side: group 0, the local group in single play.
        /// </summary>
        public const int Allied = 0;
    }
}
