/*
 * Passes the index of a hero's fatigue level to a GameObjectActiveSwitch so it shows the matching
 * state.
 */
using UnityEngine;


namespace Mivador.UI
{
    public class UI_HeroFatigue : MonoBehaviour
    {
        public GameObjectActiveSwitch TheSwitch;
        public void UpdateStatus(HeroSaveData hero)
        {
            TheSwitch.Show(hero.HeroStatusMgr.FatigueLevel().Index);
        }
    }
}
