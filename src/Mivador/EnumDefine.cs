namespace Mivador {
    /// <summary>
    /// Enums shared by the battle and node map UI.
    /// </summary>
    public static class EnumDefine {
        /// <summary>
        /// The player's side is group and team 0, the group SWSNetworkManager gives the local
        /// player in single play.
        /// </summary>
        public enum Faction {
            Player = 0,
        }
    }
}
