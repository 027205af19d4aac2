/*
 * Caches emotion prefabs by key inside each EmotionMgr instance, which is obtained per key through
 * Share<EmotionMgr>.Instance. AddData fills the cache and ignores null items or empty keys. A
 * later item with the same key replaces the earlier one. Prefab looks in its own instance's cache
 * first, then in the cache of the instance returned for a null key, and returns null if neither
 * has the key.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Mivador.Unit;
using UnityEngine.UI;

namespace Mivador.Emotion
{
    /// <summary>
    /// Pairs an emotion prefab with the key used to look it up.
    /// </summary>
    [Serializable]
    public class EmotionDataItem
    {
        public GameObject PrefabEmotion;
        public string Key;
    }

    /// <summary>
    /// 表情管理器
    /// </summary>
    public class EmotionMgr : Share<EmotionMgr>
    {
        Dictionary<string, EmotionDataItem> _dictCache = new Dictionary<string, EmotionDataItem>();
        private EmotionMgr() { }

        /// <summary>
        /// 获取对象预制
        /// </summary>
        GameObject Prefab(string key)
        {
            if (_dictCache.ContainsKey(key))
                return _dictCache[key].PrefabEmotion;
            else if (Share<EmotionMgr>.Instance(null)._dictCache.ContainsKey(key))
                return Share<EmotionMgr>.Instance(null)._dictCache[key].PrefabEmotion;

            return null;
        }

        //世界空间的表情面板
        public static RectTransform WorldCanvas;

        public void ShowEmotion(TroopUnit tu, string key, string borderKey = null, float duration = 0)
        {
        }

        public void AddData(EmotionDataItem item)
        {
            if (item == null || string.IsNullOrEmpty(item.Key))
                return;

            _dictCache[item.Key] = item;
        }
    }
}
