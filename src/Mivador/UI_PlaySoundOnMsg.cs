/*
 * Registers with the shared MessageCenter under MsgID in Awake. It plays a CRI UI cue each time
 * that message arrives, and OnDestroy unregisters this object.
 */
using UnityEngine;

namespace Mivador
{
    public class UI_PlaySoundOnMsg : MonoBehaviour
    {
        public string MsgID;
        public string CriCueName = "UI_Com_Confirm";
        public string CriCueSheet = "UI_Com";
        public bool Activated = true;

        private System.Action<object, object> handler = ((w, l) => { });

        void Awake()
        {
            handler = OnMsgReceived;
            Share<MessageCenter>.shared.Register(MsgID, handler);
        }

        public void OnMsgReceived(object w = null, object l = null)
        {
            // Activated mutes the sound without unregistering the handler.
            if (Activated == false)
                return;
            AudioMgr.CriPlayUISound(CriCueSheet, CriCueName);
        }

        void OnDestroy()
        {
            Share<MessageCenter>.shared.UnRegister(this, false);
        }
    }
}
