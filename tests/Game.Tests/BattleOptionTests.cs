using Host;
using Mivador;
using Mivador.Unit;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests
{
    // The battle's options on its HUD: the interaction mode and bullet time the player switches are
    // saved, and the battles that follow play in them.
    [Collection("Game")]
    public class BattleOptionTests
    {
        static int Saved(string key) => System.BitConverter.ToInt32(GameSaveMgr.shared.Storage.Load(key));

        [Fact]
        public void SwitchedToRTSTheModeIsSavedAndInTheNextBattleAPickedTroopNoLongerSlowsTheBattle()
        {
            const string Switch = "click Canvas/Interaction/Panel/RTSStyle/Toggle";
            BattleTests.Deploy();
            try
            {
                GameFixture.Run(Switch);
                Assert.Equal((1, 0), (Saved("UserInteractionMode"), Saved("BulletTimeMode")));
                // Bullet time is for the strategy mode only.
                Assert.False(Player.Find("Canvas/Interaction/Panel/BulletTime/Toggle").GetComponent<Toggle>().interactable);

                BattleTests.Deploy();
                Assert.Equal(TroopMgr.UserInteractionModeEnum.RTS, TroopMgr.UserInteractionMode);
                CommandTests.Select(CommandTests.Shields);
                Assert.Equal(1f, Time.timeScale);
            }
            finally
            {
                // Back to the strategy mode with bullet time, in which the other tests play.
                GameFixture.Run("key Escape\n" + Switch);
            }
            Assert.Equal((0, 1), (Saved("UserInteractionMode"), Saved("BulletTimeMode")));
        }
    }
}
