/*
 * Names the object that should receive messages for this component, defaulting to its own object.
 */
using Unity.VisualScripting;
using UnityEngine;


namespace Mivador
{
    /// <summary>
    /// 判定操作訊息的發送對象。
    /// BoltFunctionTriggerBase 使用這個物件作為送出訊息的對象。
    /// 當這個物件被啟用且自身並沒有 BoltFunctionTriggerBase，會被視為可讓外界操作的選項之一。
    /// </summary>
    [IncludeInSettings(true)]
    public class MapEditAIMsgReceiverSetting : MonoBehaviour
    {
        [SerializeField]
        GameObject _MsgReceiver;

        /// <summary>
        /// 實際接收訊息的物件。
        /// 若為空值則自己本身為訊息接收者。
        /// </summary>
        public GameObject MsgReceiver
        {
            get
            {
                // An unset or destroyed receiver compares equal to null under Unity's overloaded
                // equality, so the getter falls back to this object.
                if (_MsgReceiver == null)
                {
                    return gameObject;
                }
                return _MsgReceiver;
            }
            set
            {
                _MsgReceiver = value;
            }
        }
    }
}
