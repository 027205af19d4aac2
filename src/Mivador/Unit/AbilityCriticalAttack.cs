/*
 * Copies the inspector's critical-attack settings into one data object and attaches it under a
 * fixed key to a troop's units once they are ready. With CaptainOnly only the first unit receives
 * it; otherwise every unit without the key does. The description shows the chance as a percentage
 * followed by the increment.
 */
using Photon.Pun;
using UnityEngine;

namespace Mivador.Unit
{
    public class AbilityCriticalAttack : TroopAbilityPassiveBase
    {
        public class AbilityCriticalAttackData
        {
            public float Chance;
            public bool OneHitKill;
            public float DamageIncrement;

            [Header("特效名字.特效预制体需放置在目录: Assets\\Resources\\Game\\VisualEffect\\")]
            public string EffectName;
        }

        public const string KeyAbilityCriticalAttack = "KeyAbilityCriticalAttack";

        [Header("触发概率 例如 0.75 表示 75% 概率")]
        public float Chance;

        [Header("是否一击杀")]
        public bool OneHitKill;

        [Header("攻击提升倍数 例如 3 表示额外增加 3X, 总共造成 3 + 1 倍伤害")]
        public float DamageIncrement;

        [Header("是否仅对队长有效")]
        public bool CaptainOnly;


        [Header("特效名字.特效预制体需放置在目录: Assets\\Resources\\Game\\VisualEffect\\")]
        public string EffectName;

        protected override object[] GetDescriptionParams()
        {
            // Chance is stored as a fraction and shown as a percentage, so 0.75 becomes 75.
            return new object[] { Chance * 100f, DamageIncrement };
        }

        public override void OnTroopUnitsReady(Troop t)
        {
            base.OnTroopUnitsReady(t);

            if (null == t)
                return;

            // A single data object is built per call and the same reference is passed to every
            // unit that receives the property.
            var data = new AbilityCriticalAttackData()
            {
                Chance = Chance,
                OneHitKill = OneHitKill,
                DamageIncrement = DamageIncrement,
                EffectName = EffectName
            };
            // add property
            if (CaptainOnly)
            {
                // The first unit is indexed directly, so this branch needs a non-empty unit list,
                // and unlike the other branch it does not check for an existing key.
                t.Units[0].AddProperty(KeyAbilityCriticalAttack, data);
            }
            else
            {
                foreach (var u in t.Units)
                {
                    // Units that already carry the key keep their existing data and are skipped.
                    if (!u.ContainProperty(KeyAbilityCriticalAttack))
                    {
                        u.AddProperty(KeyAbilityCriticalAttack, data);
                    }
                }
            }
        }
    }
}
