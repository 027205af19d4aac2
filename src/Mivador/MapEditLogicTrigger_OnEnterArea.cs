/*
 * Fires the process when a building-group climb-up message names its configured group, registering
 * with the message center on Awake and unregistering on destroy.
 */
using System;
using UnityEngine;

namespace Mivador
{
    public class MapEditLogicTrigger_OnEnterArea : MapEditLogicTrigger
    {
        public string DefaultBuildingGrounpID;

        protected new void Awake()
        {
            base.Awake();
            Share<MessageCenter>.shared.Register(this, true);
        }

        protected void OnDestroy()
        {
            Share<MessageCenter>.shared.UnRegister(this, false);
        }

        [OnMessage("WM.TroopBuildingGroup.Climbup")]
        void OnMessageRecv(System.Object w, System.Object l)
        {
            string evtPara = w as string;
            // The first parameter, when present, replaces the group ID on every message before
            // comparing it with the message's first argument.
            if (ListParams.Count > 0)
            {
                DefaultBuildingGrounpID = ListParams[0].GetValue<string>();
            }
            if (evtPara == DefaultBuildingGrounpID)
            {
                OnTrigger();
            }
        }
    }
}
