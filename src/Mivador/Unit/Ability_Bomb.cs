/*
 * Passive bomb ability that, once the troop's units are ready, makes sure each living unit with a
 * battle component carries an Ability_Bomb_WorkerThread and hands it the bomb prefab; that
 * component performs the throws.
 */
using UnityEngine;

namespace Mivador.Unit
{
    /// <summary>
    /// 炸弹
    /// </summary>
    public class Ability_Bomb : TroopAbilityPassiveBase
    {
        [Header("炸弹预制体")]
        public GameObject PrefabBomb;

        public override void Init()
        {
            base.Init();
            // Negative levels are clamped, so a level of -1 gets the level-0 title suffix.
            int level = Mathf.Max(0, AbilityLevel);
            Title = LocalizedDataTitle() + PasssiveAbilityLevelTitle(level);
        }

        public override string DescriptionByLevelStartFrom1(int level)
        {
            return LocalizedDataDescription();
        }
        public override string Description { get => LocalizedDataDescription(); set => DataDescription = value; }

        public override void OnTroopUnitsReady(Troop t)
        {
            base.OnTroopUnitsReady(t);
            if (t == null)
            {
                return;
            }
            foreach (TroopUnit tu in t.Units)
            {
                if (!(tu.IsUnitAlive && tu.TroopUnitBattle != null))
                {
                    continue;
                }
                Ability_Bomb_WorkerThread workerThread = tu.TroopUnitBattle.GetComponent<Ability_Bomb_WorkerThread>();
                // Reusing an existing component keeps repeated calls from stacking throwers, and
                // the prefab is reassigned either way.
                if (workerThread == null)
                {
                    workerThread = tu.TroopUnitBattle.gameObject.AddComponent<Ability_Bomb_WorkerThread>();
                }
                workerThread.PrefabBomb = PrefabBomb;
            }
        }
    }
}
