/*
 * A toggleable fire-arrow ability whose only per-level setting is its arrow count, loaded into
 * Count and UpdateMaxCount by Init and shown in the description.
 */
using System;
using UnityEngine;
using System.Linq;

namespace Mivador
{
    namespace Unit
    {

        public class AbilityProjetile_FireArrow : TroopAbilityToggleGroup<AbilityProjetile_FireArrow.Data>
        {
            [Serializable]
            public class Data
            {
                public int ArrowCount;
            }

            public override void Init()
            {
                base.Init();
                // Level data is indexed from 1 and read at the current AbilityLevel.
                this.Count = DataByLevelStartFrom1(AbilityLevel).ArrowCount;
                UpdateMaxCount(this.Count);
            }

            protected override object[] GetDescriptionParams()
            {
                var data = DataByLevelStartFrom1(AbilityLevel);
                return new object[] { data.ArrowCount };
            }
        }
    }
}
