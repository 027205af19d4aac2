/*
 * A passive ability whose title gets a level suffix, with negative levels treated as 0, and whose
 * description ignores the level. It tags its troop with the KeyAbilityFaceEnemy property once the
 * troop's units are ready.
 */
using UnityEngine;

namespace Mivador.Unit
{
    public class AbilityFaceEnemy : TroopAbilityPassiveBase
    {
        public const string KeyAbilityFaceEnemy = "KeyAbilityFaceEnemy";

        public override void Init()
        {
            base.Init();
            int level = Mathf.Max(0,AbilityLevel);// level 有可能是 -1 （被动技能）
            Title = LocalizedDataTitle() + PasssiveAbilityLevelTitle(level);
        }

        public override string DescriptionByLevelStartFrom1(int level)
        {
            return LocalizedDataDescription();
        }

        public override string Description
        {
            get => LocalizedDataDescription();
            set => DataDescription = value;
        }

        public override void OnTroopUnitsReady(Troop t)
        {
            base.OnTroopUnitsReady(t);

            // The null check comes after the base call, so the base handling still runs for a null
            // troop.
            if (t == null)
            {
                return;
            }

            t.AddProperty(KeyAbilityFaceEnemy);
        }
    }
}
