/*
 * Building variant of the bomb ability: it gives each living unit with a battle component an
 * Ability_BombV2_WorkerThread, which registers as a custom building attack, and sets its bomb
 * prefab.
 */
using UnityEngine;

namespace Mivador.Unit
{
    /// <summary>
    /// 炸弹(建筑)
    /// </summary>
    public class Ability_BombV2 : TroopAbilityPassiveBase
    {
        [Header("炸弹预制体")]
        public GameObject PrefabBomb;

        public override void Init()
        {
            base.Init();
            // Levels below zero use the level-0 title suffix.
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
                // Dead units and units without a battle component are skipped and get no thrower.
                if (!(tu.IsUnitAlive && tu.TroopUnitBattle != null))
                {
                    continue;
                }
                Ability_BombV2_WorkerThread workerThread = tu.TroopUnitBattle.GetComponent<Ability_BombV2_WorkerThread>();
                if (workerThread == null)
                {
                    // AddComponent runs the new component's Awake at once, before PrefabBomb is
                    // set, and until the next line assigns it, its IsValid rejects every attack.
                    workerThread = tu.TroopUnitBattle.gameObject.AddComponent<Ability_BombV2_WorkerThread>();
                }
                workerThread.PrefabBomb = PrefabBomb;
            }
        }

        System.Collections.IEnumerator ReplaceBuildingAttack(TroopUnit parentTU)
        {
            yield return null;
        }
    }
}
