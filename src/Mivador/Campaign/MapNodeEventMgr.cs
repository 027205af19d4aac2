/*
 * Feeds the event collections, condition listeners and win/loss rules configured in the scene into
 * the shared MapNodeMgr when the component wakes.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Mivador.Campaign
{

    /// <summary>
    /// 地图节点事件管理器
    /// </summary>
    public class MapNodeEventMgr : MonoBehaviour
    {
        #region Class: 数据同步条目
        [System.Serializable]
        /// <summary>
        /// 事件同步条目
        /// </summary>
        public class EventItem
        {
            /// <summary>事件源Key</summary>
            public string EventKey;
            /// <summary>事件列表源</summary>
            public MapNodeEvent OverrideEvent;
            /// <summary>事件列表</summary>
            public MapNodeEventItemCollection _Event;

            /// <summary>
            /// 事件列表
            /// </summary>
            public MapNodeEventItemCollection Event {
                get { 
                    // The MapNodeEvent asset's collection takes priority, and _Event is used only
                    // when no asset is assigned.
                    if (OverrideEvent != null)
                        return OverrideEvent.Events;
                    return _Event; 
                } 
            }
        }

        [System.Serializable]
        /// <summary>
        /// 事件监听条目
        /// </summary>
        public class ConditionItem
        {
            /// <summary>对应的事件源</summary>
            public string EventKey;
            /// <summary>监听器</summary>
            public MapNodeEventConditionListener Listener;
        }
        #endregion
        [Header("Event Collection 列表")]
        public List<EventItem> ListEvents;
        [Header("Condition Listener 列表")]
        public List<ConditionItem> ListConditionListeners;
        [Header("胜败条件列表")]
        public List<MapNodeWinLostItem> ListWinLostItems;
        private void Awake()
        {
            foreach (var e in ListEvents) {
                // Each collection's listener list is cleared and refilled with every listener
                // whose EventKey matches, then the collection is registered under its key. With an
                // asset assigned, the listeners attach to the asset's collection. ListConditions
                // must be non-null.
                e.Event.ListConditions.Clear();
                foreach (var item in ListConditionListeners.FindAll(i => i.EventKey == e.EventKey))
                    e.Event.ListConditions.Add(item.Listener);
                Share<MapNodeMgr>.shared.Register(e.Event, e.EventKey);
            }
            foreach(var i in ListWinLostItems)
                Share<MapNodeMgr>.shared.Register(i);
        }
    }
}
