/*
 * Keeps per-unit-type pools of trait prefabs, draws random traits from them, and filters out
 * candidates that abilities already owned rule out. Pools are Key-tagged entries, and a unit
 * type's offer is the "Common" entry united with its own entry, minus its exclusions. Items tagged
 * GROUP stand for their child abilities, and Awake appends one generated entry that gathers those
 * children. Filtering works on ItemInfo properties: an owned ability's "*REMOVE*key" property
 * strikes out every candidate that lists key.
 */
using System;
using System.Linq;
using System.Collections.Generic;

using UnityEngine;
using UnityEngine.AI;

namespace Mivador.Unit
{
    /// <summary>
    /// 当前带出英雄特长
    /// </summary>
    public class HeroTraitCurrent : CurrentBaseT<HeroTraitCurrent>
    {
        /// <summary>
        /// One pool entry: Key names a unit type or "Common", ListData holds trait prefabs offered
        /// to it, and ListExcludeData holds prefabs withheld from it even when the common pool has
        /// them.
        /// </summary>
        [Serializable]
        public class HeroTraitCurrentDataConfig
        {
            public string Key;
            public List<GameObject> ListData;
            public List<GameObject> ListExcludeData;
        }

        /// <summary>
        /// Edited in the Inspector; Awake appends one generated entry at the end of this list at
        /// runtime.
        /// </summary>
        public List<HeroTraitCurrentDataConfig> ListData; // 这个列表， 会派生一个额外公用的项。

        // 首先会生成一个系统数据
        private void Awake()
        {
            // Builds an entry whose ListData gathers, from every configured entry, the ability
            // GameObjects found under items marked with the GROUP property.
            base.Awake();

            // 构建公共数据
            var config = new HeroTraitCurrentDataConfig();
            config.Key = Guid.NewGuid().ToString(); // 一个新的键， 避免冲突
            config.ListData = new List<GameObject>(); // 特长专用
            config.ListExcludeData = new List<GameObject>(); // 本项中剔除的特长数据

            foreach (var e in ListData)
            {
                if (null != e.ListData)
                {
                    foreach (var e2 in e.ListData)
                    {
                        var ii = e2.GetComponent<ItemInfo>();
                        // Only items whose ItemInfo carries GROUP are expanded; plain trait
                        // prefabs are not copied into the generated entry.
                        if (null != ii && ii.ContainProperty("GROUP"))
                        {
                            var ecs = e2.GetComponentsInChildren<TroopAbilityBase>(true);
                            // Passing true includes inactive children. A result of exactly one
                            // component adds nothing; otherwise every GameObject holding a
                            // TroopAbilityBase is added, including e2 itself when it holds one.
                            if (ecs != null && ecs.Length != 1)
                            {
                                config.ListData.AddRange(ecs.Select(e3 => e3.gameObject).ToList());
                            }
                        }
                    }
                }
            }

            // Distinct drops GameObjects collected twice, for example when two entries list the
            // same group.
            config.ListData = config.ListData.Distinct().ToList();

            // Added after the loop, so the loop never walks the new entry.
            ListData.Add(config);
        }

        /// <summary>
        /// 随机获得绑定部队数据目录下的数据
        /// </summary>
        public List<T> RandomDataByUnitType<T>(string unitType, int count) where T : MonoBehaviour
        {
            // The pool is a fresh list built on each call, so removing picked entries below never
            // touches the configured entries.
            var dataList = this.DataByUnitType<T>(unitType);
            var ret = new List<T>();
            // A zero or negative count returns an empty list without drawing.
            if (count <= 0)
            {
                return ret;
            }

            ret.Capacity = count + 4;

            // Draws without replacement and stops at count picks or when the pool runs dry, so the
            // result can hold fewer than count items.
            while (ret.Count < count && dataList.Count > 0)
            {
                var r = UnityEngine.Random.Range(0, dataList.Count);
                var ii = dataList[r].GetComponent<ItemInfo>();
                // A GROUP item stands for its children: one child T is picked in its place. For
                // example, a root plus three traits gives ts of length 4, and Range(1, 4) picks
                // index 1, 2 or 3.
                if (null != ii && ii.ContainProperty("GROUP"))
                {
                    var ts = ii.GetComponentsInChildren<T>(true);
                    if (null != ts && ts.Length > 1)
                    {
                        // Index 0 is skipped because GetComponentsInChildren lists the group root
                        // first; a group with only the root adds nothing.
                        ret.Add(ts[UnityEngine.Random.Range(1, ts.Length)]);
                    }
                }
                else
                {
                    ret.Add(dataList[r]);
                }
                // The drawn pool entry is removed even when its group added nothing, which
                // guarantees the loop ends.
                dataList.RemoveAt(r);
            }
            return ret;
        }

        /// <summary>
        /// 通过unitName获得绑定的数据内容
        /// </summary>
        public List<T> DataByUnitType<T>(string unitType) where T : class
        {
            var ret = new List<T>();

            // Looks up the unit type's entry and the shared "Common" entry by Key; Find returns
            // the first match, so later entries with the same key are ignored.
            var config = ListData.Find(e => e.Key == unitType);
            var common = ListData.Find(e => e.Key == "Common");

            // The Union starts from the common list, so a missing "Common" entry makes data null
            // and the result empty even when the unit type has its own entry. A missing unit-type
            // entry just yields the common list. Example: common {A,B}, type {B,C} and exclude {A}
            // give {B,C}.
            var data = common?.ListData?.Union(config?.ListData ?? new List<GameObject>());
            data = data?.Except(config?.ListExcludeData ?? new List<GameObject>());

            if (null != data)
            {
                foreach (var e in data)
                {
                    // Prefabs lacking a T component are skipped, so the result can be shorter than
                    // the pool.
                    var item = e.GetComponent<T>();
                    if (null != item)
                    {
                        ret.Add(item);
                    }
                }
            }

            return ret;
        }

        public List<TroopAbilityBase> RemoveIncompatible(List<AbilitySaveData> listExistingAbilityName, List<TroopAbilityBase> ret)
        {
            // A null or empty list of owned abilities returns the candidates untouched; otherwise
            // their AbilityName strings go to the string overload.
            if (null == listExistingAbilityName || listExistingAbilityName.Count == 0)
            {
                return ret;
            }
            return RemoveIncompatible(listExistingAbilityName.Select(e => e.AbilityName).ToList(), ret);
        }

        /// <summary>
        /// Uses each owned ability's GameObject name as its ability name; an exception while
        /// collecting names, such as a null element, returns ret unchanged.
        /// </summary>
        public List<TroopAbilityBase> RemoveIncompatible(List<TroopAbilityBase> listExistingAbilityName, List<TroopAbilityBase> ret)
        {
            try
            {
                var namelst = new List<string>();
                foreach (var e in listExistingAbilityName)
                {
                    namelst.Add(e.name);
                }
                return RemoveIncompatible(namelst, ret);
            }
            catch
            {
            }
            return ret;
        }

        /// <summary>
        /// 根据指定key删除指定数据
        /// </summary>
        public List<TroopAbilityBase> RemoveIncompatible(List<string> listExistingAbilityName, List<TroopAbilityBase> ret)
        {
            // For every owned ability that AbilityMgr can resolve, each ItemInfo property starting
            // with *REMOVE* names a key, and any candidate whose ItemInfo lists that exact key is
            // removed. Example: "*REMOVE*Berserk" drops candidates that carry "Berserk".
            try
            {
                var lstRemovingTraitKey = new HashSet<string>();

                foreach (var e in listExistingAbilityName)
                {
                    // The set is cleared for each ability; being a HashSet, it keeps a key listed
                    // twice on one ability from running the removal twice.
                    lstRemovingTraitKey.Clear();

                    // Names that AbilityMgr cannot resolve are skipped rather than failing the
                    // whole pass.
                    var ab = AbilityMgr.current.AbilityByName(e);
                    if (null == ab)
                    {
                        continue;
                    }

                    ItemInfo aii = ab.GetComponent<ItemInfo>();
                    if (null != aii && null != aii.ListProperties && aii.ListProperties.Count > 0)
                    {
                        foreach (var e2 in aii.ListProperties)
                        {
                            if (e2.StartsWith("*REMOVE*"))
                            {
                                // 8 is the length of the *REMOVE* prefix, and a bare "*REMOVE*"
                                // leaves an empty key, which is ignored.
                                var v = e2.Substring(8);
                                if (!string.IsNullOrEmpty(v))
                                {
                                    lstRemovingTraitKey.Add(v);
                                }
                            }
                        }
                    }

                    foreach (var e2 in lstRemovingTraitKey)
                    {
                        ret = RemoveIncompatibleTrait(e2, ret);
                    }
                }
            }
            catch
            {
            }
            // An exception midway is swallowed, so ret may come back only partly filtered; removal
            // edits the list that was passed in, so the caller's list changes too.
            return ret;
        }

        public List<T> RemoveIncompatibleTrait<T>(string key, List<T> ret) where T : MonoBehaviour
        {
            // Walks backwards so RemoveAt does not shift elements not yet visited; candidates
            // without an ItemInfo or without properties are kept.
            for (var i = ret.Count - 1; i >= 0; i--)
            {
                ItemInfo pii = ret[i].GetComponent<ItemInfo>();
                if (null != pii && null != pii.ListProperties && pii.ListProperties.Count > 0)
                {
                    if (pii.ListProperties.Any(e => e == key))
                    {
                        ret.RemoveAt(i);
                    }
                }
            }
            return ret;
        }
    }
}
