/*
 * Maps a hit material name and a damage type to a hit-effect name. Init builds a material-name
 * dictionary once, and each material builds its own dictionary from damage type to effect from its
 * list of entries.
 */
using System.Collections.Generic;
using Mivador.Unit;
using UnityEngine;

namespace Mivador
{
    //受击特效数据
    [CreateAssetMenu(menuName = "Utilities/Hit Effect Config", fileName = "HitEffectConfig")]
    [DefaultLocationAttribute("Game/VisualEffect/HitEffectConfig")]
    public class HitEffectConfig : MapEditPreferencesBase<HitEffectConfig>
    {
        [System.Serializable]
        public class ItemHitEffectMaterial
        {
            public string MaterialName;
            public List<ItemHitEffect> ListHitEffects;
            public Dictionary<DamageTypeEnum, string> DictEffects;

            public void Init()
            {
                DictEffects = new Dictionary<DamageTypeEnum, string>();
                var enums = System.Enum.GetValues(typeof(DamageTypeEnum));
                if (ListHitEffects != null)
                {
                    foreach (var h in ListHitEffects)
                    {
                        foreach (var e in enums)
                        {
                            // DamageType is treated as a bit set: every enum value sharing a bit
                            // with the entry's type maps to that entry's effect. One entry can
                            // therefore cover several types, later entries overwrite earlier ones,
                            // and a value of zero never matches.
                            if (((int)(DamageTypeEnum)e & (int)h.DamageType) > 0)
                            {
                                DictEffects[(DamageTypeEnum)e] = h.EffectName;
                            }
                        }
                    }
                }
            }

            public string GetEffect(DamageTypeEnum damageType)
            {
                string r = "";
                if (DictEffects != null)
                {
                    // A miss sets r to null, so the caller gets "" only when the dictionary was
                    // never built, and null for an unknown type.
                    DictEffects.TryGetValue(damageType, out r);
                }

                return r;
            }
        }

        [System.Serializable]
        public class ItemHitEffect
        {
            [Header("伤害类型")] public DamageTypeEnum DamageType;
            [Header("特效名称")] public string EffectName;
        }

        [Header("受击材质列表")] public List<ItemHitEffectMaterial> ListHitMaterials;
        Dictionary<string, ItemHitEffectMaterial> DictHitEffects;

        [System.NonSerialized]
        private bool _init = false;

        public override void Init()
        {
            // This guard stops a second rebuild; _init is marked NonSerialized, so it is not saved
            // with the asset.
            if (_init) return;

            base.Init();
            DictHitEffects = new Dictionary<string, ItemHitEffectMaterial>();
            if (ListHitMaterials != null)
            {
                foreach (var m in ListHitMaterials)
                {
                    if (m != null)
                    {
                        m.Init();
                        // If MaterialName repeats, the last entry is kept.
                        DictHitEffects[m.MaterialName] = m;
                    }
                }
            }

            _init = true;
        }

        public string GetEffectName(string mat, DamageTypeEnum damageType)
        {
            // Before Init has run, or for an unknown material, the result is "".
            if (_init && DictHitEffects.TryGetValue(mat, out var m))
            {
                return m.GetEffect(damageType);
            }

            return "";
        }
    }
}
