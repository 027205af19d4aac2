using System.Collections.Generic;
using Mivador.Unit;



namespace Mivador
{
    /// <summary>
    /// Runtime state shared across scenes for the current game.
    /// </summary>
    public class GameData : Singleton<GameData>
    {
        public bool Debug_DisableFatigue = false;
        /// <summary>
        /// current max unit count
        /// </summary>
        public int MaxUnitCount;
        public int RemainingUnitCount; // 剩余单位数 for subdue runtime only
        public GameLevelBonusConfig LevelBonusConfig = null;

        /// <summary>
        /// Readonly reference; the list is cleared and refilled in place, never replaced.
        /// </summary>
        public readonly List<TroopData> ListTroopData = new List<TroopData>();

        private GameData() { }

        public string MainMenuSceneName { get; set; }
    }
}
