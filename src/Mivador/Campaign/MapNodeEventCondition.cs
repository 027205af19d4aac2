/*
 * Defines conditions as a key paired with an expected boolean, which are checked and written
 * through MapNodeMgr's shared condition store. Listeners tie a condition to a listened event ID
 * and a listener type. Satisfied tests equality, so a condition expecting false holds while the
 * store reports false for its key.
 */
using UnityEngine;

namespace Mivador.Campaign
{
    #region Struct：MapNodeEventConditionListener
    [System.Serializable]
    /// <summary>
    /// 事件条件监听器
    /// </summary>
    public class MapNodeEventConditionListener
    {
        /// <summary>
        /// 监听器类型
        /// </summary>
        public enum EnumListenerType : int
        {
            /// <summary>触发事件</summary>
            Event,
            /// <summary>完美通关</summary>
            End_Conquer,
            /// <summary>失败</summary>
            End_Fail
        }
        /// <summary>监听目标条件</summary>
        public MapNodeEventCondition TargetCondition;

        /// <summary>触发器的触发条件</summary>
        public EnumListenerType ListenerType;

        /// <summary>监听的事件ID</summary>
        public string ListeningEventID;
    }
    #endregion 

    #region  Class：MapNodeEventCondition
    [System.Serializable]
    /// <summary>
    /// 事件条件
    /// </summary>
    public class MapNodeEventCondition
    {
        /// <summary>条件关键字</summary>
        public string ConditionKey;

        /// <summary>条件数据</summary>
        public bool ConditionValue;

        /// <summary>条件已达成</summary>
        public bool Satisfied => MapNodeMgr.GetCondition(ConditionKey) == ConditionValue;

        /// <summary>
        /// 执行此事件条件
        /// </summary>
        public void SetCondition()
        {
            // The store is updated before the message goes out, so receivers that read MapNodeMgr
            // already see the new value.
            MapNodeMgr.UpdateCondition(this);
            Share<MessageCenter>.shared.SendMessage("WM.NODEMAP.EVENT.CONDITION.UPDATE", ConditionKey, ConditionValue);
        }
    }
    #endregion
}
