/*
 * Pushes the Inspector-filled border and content emotion items into an EmotionMgr instance during
 * Awake. The instance is fetched with UnitKey, or with null when UnitKey is empty. If this object
 * has a RectTransform, it also becomes the shared world-space parent for emotions.
 */
using System.Collections.Generic;
using UnityEngine;
using Mivador;

namespace Mivador.Emotion
{
    /// <summary>
    /// 表情数据加载
    /// </summary>
    public class EmotionDataLoader : MonoBehaviour
    {
        [Header("边框列表")]
        public List<EmotionDataItem> ListBorder = new List<EmotionDataItem>();

        [Header("内容列表")]
        public List<EmotionDataItem> ListData = new List<EmotionDataItem>();

        public string UnitKey;

        void Awake()
        {
            var instance = Share<EmotionMgr>.Instance(string.IsNullOrEmpty(UnitKey) ? null : UnitKey);
            foreach (var item in ListBorder)
            {
                // Border keys get a "*Border" suffix, so "Think" is stored as "Think*Border". This
                // keeps it from clashing with a content item also named "Think".
                item.Key = $"{item.Key}*Border";
                instance.AddData(item);
            }

            foreach (var item in ListData)
            {
                instance.AddData(item);
            }

            //覆盖表情的父节点
            var rect = GetComponent<RectTransform>();
            if(rect!=null)
                EmotionMgr.WorldCanvas = rect;
        }
    }
}
