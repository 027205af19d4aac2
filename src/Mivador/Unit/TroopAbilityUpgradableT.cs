/*
 * Holds per-level ability data of type T, grouped by key, and resolves the entry for a level and
 * hero. ListDataByKey picks the group whose Key matches, else the first group;
 * DataByLevelStartFrom1 clamps the level into that group's range. GetParameter reads a named value
 * from the resolved entry through the base's GetParameter(Type, object, string) overload and falls
 * back to the base by name when that yields null. Init and Description use the current
 * AbilityLevel.
 */
using System;
using System.Collections.Generic;
using LORVIRA;
using UnityEngine;
using Mivador.UI;
using Mivador.Core;
namespace Mivador.Unit
{
    [Serializable]
    public class TroopAbilityUpgradableT<T> : TroopAbilityBase
    {
        [Serializable]
        public class InternalData<T1>
        {
            public string Key;

            public List<T1> ArrayData = new List<T1>();

            public int InitialMaxLevel = 3;
        }

        public List<InternalData<T>> ListData;

        /// <summary>
        /// Returns null only when ListData is null or empty; a null or empty key, or a key with no
        /// match, yields the first group.
        /// </summary>
        protected InternalData<T> ListDataByKey(string key)
        {
            InternalData<T> internalData = null;
            if (ListData == null || ListData.Count == 0)
            {
                return internalData;
            }
            if (string.IsNullOrEmpty(key))
            {
                return ListData[0];
            }
            internalData = ListData.Find((InternalData<T> e) => e.Key == key);
            if (internalData != null)
            {
                return internalData;
            }
            return ListData[0];
        }

        public override object GetParameter(string name, int level)
        {
            Type type = typeof(T);
            // A level of 0 or less means the current AbilityLevel.
            if (level <= 0)
            {
                level = AbilityLevel;
            }
            T obj = DataByLevelStartFrom1(level);
            object parameter = GetParameter(type, obj, name);
            if (parameter != null)
            {
                return parameter;
            }
            return base.GetParameter(name, level);
        }

        /// <summary>
        /// Uses the given hero or HeroOwner, finds its saved ability by this GameObject's name and
        /// returns the entry for the saved level; default(T) when there is no hero, no saved
        /// ability, or the lookup throws.
        /// </summary>
        protected T DataHeroHasLearnt(HeroSaveData hero = null)
        {
            T result = default(T);
            try
            {
                hero = hero ?? HeroOwner;
                if (hero == null)
                {
                    return result;
                }
                AbilitySaveData abilitySaveData = hero.AbilityByName(gameObject.name);
                if (abilitySaveData == null)
                {
                    return result;
                }
                return DataByLevelStartFrom1(abilitySaveData.Level);
            }
            catch
            {
            }
            return result;
        }

        protected T DataByLevelStartFrom1(int levelStartFrom1)
        {
            return DataByLevelStartFrom1(HeroOwner, levelStartFrom1);
        }

        protected T DataByLevelStartFrom1(HeroSaveData hero, int levelStartFrom1)
        {
            // The hero's UnitType is the group key; a null hero gives a null key and thus the
            // first group.
            return DataByLevelStartFrom1(hero?.UnitType, levelStartFrom1);
        }

        protected T DataByLevelStartFrom1(string key, int levelStartFrom1)
        {
            InternalData<T> internalData = ListDataByKey(key);
            if (internalData == null)
            {
                return default(T);
            }
            // Clamping example: with 3 entries, level 0 gives index 0, level 2 index 1 and level 7
            // index 2.
            int index = Mathf.Clamp(levelStartFrom1 - 1, 0, internalData.ArrayData.Count - 1);
            return internalData.ArrayData[index];
        }

        public override void Init()
        {
            base.Init();
            int abilityLevel = AbilityLevel;
            if (abilityLevel >= 1)
            {
                // Only a level of 1 or more adds the level suffix to the localized title.
                Title = LocalizedDataTitle() + AbilityLevelTitle(abilityLevel);
            }
        }

        public string AbilityLevelTitle(int level)
        {
            // Builds " - <localized level word>: <color=red> N </color>"; e.g. level 3 ends in
            // "<color=red> 3 </color>".
            string arg = LocalizeUtil.GetLocalized("UI_Element", LocalizeUtil.Suffix, "KeyText", "General_Level");
            return string.Format(" - {0}: <color=red> {1} </color>", arg, level);
        }

        public override bool IsUpgradable => true;

        public override string Description
        {
            get
            {
                // Negative levels are raised to 0 before the description is requested.
                return DescriptionByLevelStartFrom1(Mathf.Max(0, AbilityLevel));
            }
            set
            {
                DataDescription = value;
            }
        }
    }
}
