/*
 * Sends MsgID and the two string parameters to the shared MessageCenter when SendCustomMsg runs,
 * and does nothing if MsgID is null or empty.
 */
using UnityEngine;

namespace Mivador
{
    public class MsgCenterSendCustomMsg :  MonoBehaviour
    {
        public string MsgID;
        public string ParamW;
        public string ParamL;
        public void SendCustomMsg()
        {
            if (string.IsNullOrEmpty(MsgID)) return;
            Share<MessageCenter>.shared.SendMessage(MsgID, ParamW, ParamL);
        }
    }
}
