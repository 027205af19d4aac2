/*
 * Gives construction abilities data by hero and by level. ListData holds one entry per key, each
 * with a list of data by level. DataByLevelStartFrom1 maps the owner hero's UnitType to an entry
 * and the level to an index in that entry. Init appends the level to the title, Restore runs Init
 * again when allowed, and the description is built for the current level.
 */
namespace Mivador
{
    namespace Unit
    {
        using System;
        using System.Collections.Generic;
        using UnityEngine;

        /// <summary> 建筑构建
        /// 
        /// 类功能描述: 这是一个泛型,支持根据不同的角色进入。
        /// 
        /// 日期:2021/5/13
        /// 
        /// </summary>
        public class BuildConstructingUpgradableT<T> : TroopAbilityConstructBase
        {
            /// <summary> 内部自定义数据 </summary>
            [Serializable]
            public class InternalData<T1>
            {
                /// <summary> 英雄类型 </summary>
                public string Key;
                /// <summary> 指定英雄类型中各等级的数据变化 </summary>
                public List<T1> ArrayData = new List<T1>();
                /// <summary> 最大升级数 </summary>
                public int InitialMaxLevel = 3;
            }

            /// <summary> 各个角色的数据 </summary>
            public List<InternalData<T>> ListData = null;

            /// <summary> 某个Key 对应的数据 
            /// 如果不存在则返回默认数据
            /// </summary>
            protected InternalData<T> ListDataByKey(string key)
            {
                // Returns null only when ListData is null or empty. An empty key or an unknown key
                // falls back to the first entry, and keys are compared by exact, case-sensitive
                // text.
                InternalData<T> ret = null;
                if (null == ListData || 0 == ListData.Count)
                    return ret;

                if (string.IsNullOrEmpty(key))
                    return ListData[0];

                ret = ListData.Find((e) => { return string.Equals(e.Key, key); });
                if (null != ret)
                    return ret;
                else
                    return ListData[0];
            }

            /// <summary> 缓存当前英雄学到的技能数据 </summary>
            protected T DataHeroHasLearnt(HeroSaveData hero = null)
            {
                // Any exception, a missing hero or an ability the hero has not learnt yields
                // default(T); the ability is looked up by this GameObject's name.
                T ret = default(T);

                try
                {
                    hero = hero ?? this.HeroOwner;// 英雄为主
                    if (null == hero)
                        return ret;

                    // 英雄没有学过这个技能
                    AbilitySaveData unitAbilitySd = hero.AbilityByName(this.gameObject.name);
                    if (null == unitAbilitySd)
                        return ret;

                    return this.DataByLevelStartFrom1(unitAbilitySd.Level);
                }
                catch { }

                return ret;
            }

            /// <summary> 按等级（从1开始）获取数据 </summary>
            public T DataByLevelStartFrom1(int levelStartFrom1)
            {
                // Uses the owner hero; without one the key is null and the first entry is used.
                return this.DataByLevelStartFrom1(this.HeroOwner, levelStartFrom1);
            }
            /// <summary> 按英雄与等级（从1开始）获取数据 </summary>
            protected T DataByLevelStartFrom1(HeroSaveData hero, int levelStartFrom1)
            {
                return this.DataByLevelStartFrom1(hero?.UnitType, levelStartFrom1);
            }
            /// <summary> 按 Key 与等级（从1开始）获取数据 </summary>
            protected T DataByLevelStartFrom1(string key, int levelStartFrom1)
            {
                InternalData<T> idata = this.ListDataByKey(key);
                if (null == idata)
                    return default(T);

                // The level is clamped into the list: with three entries, level 0 gives index 0
                // and level 5 gives index 2. ArrayData must not be empty.
                int index = Mathf.Clamp(levelStartFrom1 - 1, 0, idata.ArrayData.Count - 1);
                return idata.ArrayData[index];
            }

            /// <summary> 覆盖 </summary>
            public override void Init()
            {
                base.Init();

                int lv = this.AbilityLevel;
                // Levels of 0 or below leave the title unchanged. At level 2, the text appended is
                // " - ", then the localized level word and a red 2.
                if(lv >= 1)
                    this.Title = this.LocalizedDataTitle() + this.ConstructingAbilityLevelTitle(lv);
            }

            /// <summary> 覆盖 </summary>
            public override void Restore()
            {
                // Skipped when CanRestore is false; running Init afterwards refreshes the title
                // for the restored state.
                if (!this.CanRestore)
                    return;

                base.Restore();
                this.Init();
            }

            /// <summary> 标题字符串 => 建筑 - 等级 </summary>
            public string ConstructingAbilityLevelTitle(int level)
            {
                // 因为是发布到steam所以需要使用Localoze
                string Level = LocalizeUtil.GetLocalized("UI_Element", LocalizeUtil.Suffix, "KeyText", "General_Level");
                return string.Format(" - {0}: <color=red> {1} </color>", Level, level);
            }

            /// <summary> 可升级 </summary>
            public override bool IsUpgradable => true;

            /// <summary> 重写覆盖技能描述 </summary>
            public override string Description 
            {
                // Negative levels are passed on as 0.
                get => DescriptionByLevelStartFrom1(Mathf.Max(0,AbilityLevel));
                set => DataDescription = value;
            }
        }
    }
}
