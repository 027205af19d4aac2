/*
 * Chooses the visual effect prefab for a hit. One overload looks up a pair of unit IDs in a JSON
 * table loaded from Resources when the instance is created. The other asks HitEffectConfig using a
 * material and a damage type. Both start by giving back the caller's default effect. They return
 * true only when the table or config chose an effect, and a named effect is loaded from Resources
 * under Game/VisualEffect.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using UnityEngine;

namespace Mivador.Unit
{
    public class HitEffectMgr : Share<HitEffectMgr>
    {
        HitEffect _ht;
        HitEffectConfig _config;

        HitEffectMgr() { }

        protected override void InitDataAfterInstance()
        {
            var text = Resources.Load<TextAsset>("Game/VisualEffect/HitVisualEffect");
            // The JSON maps an attacker's UnitID to a table from a target UnitID (or "*") to an
            // effect name.
            _ht = JsonConvert.DeserializeObject<HitEffect>(text.text);
            _config = HitEffectConfig.DefaultPreference;
        }
        /// <summary>
        /// Both transforms need an ItemInfo with a non-empty UnitID in their children; otherwise
        /// the default effect stays and the result is false.
        /// </summary>
        public bool PrefabEffect(Transform source, Transform target, GameObject defaultEffect, out GameObject hiteffect)
        {
            hiteffect = defaultEffect;
            if (source == null || target == null)
            {
                return false;
            }
            ItemInfo sourceItem = source.GetComponentInChildren<ItemInfo>();
            ItemInfo targetItem = target.GetComponentInChildren<ItemInfo>();
            if (sourceItem == null || targetItem == null || string.IsNullOrEmpty(sourceItem.UnitID) || string.IsNullOrEmpty(targetItem.UnitID))
            {
                return false;
            }

            if (_ht.HitEffectDict.ContainsKey(sourceItem.UnitID))
            {
                Dictionary<string, string> targetmapping = _ht.HitEffectDict[sourceItem.UnitID];
                string effectName = string.Empty;

                // An exact target ID wins over the "*" entry, which covers every other target of
                // this attacker.
                if (targetmapping.ContainsKey(targetItem.UnitID))
                {
                    effectName = targetmapping[targetItem.UnitID];
                }
                else if (targetmapping.ContainsKey("*"))
                {
                    effectName = targetmapping["*"];
                }

                if (!string.IsNullOrEmpty(effectName))
                {
                    // The name "null", in any letter case, means no effect: hiteffect becomes null
                    // and the result is still true.
                    if (effectName.ToLower() == "null")
                    {
                        hiteffect = null;
                    }
                    else
                    {
                        hiteffect = Resources.Load<GameObject>("Game/VisualEffect/" + effectName);
                    }
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Resolves by material and damage type through the config; an empty name keeps the default
        /// and returns false.
        /// </summary>
        public bool PrefabEffect(string material, DamageTypeEnum damageType, GameObject defaultEffect, out GameObject hiteffect)
        {
            hiteffect = defaultEffect;
            if (_config != null)
            {
                string effectName = _config.GetEffectName(material, damageType);
                if (!string.IsNullOrEmpty(effectName))
                {
                    hiteffect = Resources.Load<GameObject>("Game/VisualEffect/" + effectName);
                    return true;
                }
            }

            return false;
        }
    }

    /// <summary>
    /// Target of the JSON deserialisation; the outer key is the attacker's UnitID.
    /// </summary>
    public class HitEffect
    {
        public Dictionary<string, Dictionary<string, string>> HitEffectDict = new Dictionary<string, Dictionary<string, string>>();
    }
}
