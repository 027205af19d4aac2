/*
 * Reacts to a "CatchFire" event by switching on every object in ActiveObjects. It also turns each
 * object in ReActiveObjects off and then on again. The w and l arguments are ignored, and null
 * entries in either list are skipped. It returns true only for "CatchFire", and false without
 * changing anything for any other event name.
 */
using System.Collections.Generic;
using UnityEngine;
using Mivador;

namespace Mivador.CommonInterface
{
    /// <summary>
    /// 点燃后激活对象列表
    /// </summary>
    public class CatchFireActivateGameObject : MonoBehaviour, IMivadorEventActor
    {
        /// <summary>
        /// 点燃时激活的对象列表，默认状态为关闭时
        /// </summary>
        public List<GameObject> ActiveObjects = new List<GameObject>();

        /// <summary>
        /// 点燃时重激活的对象列表，默认状态为打开时
        /// </summary>
        public List<GameObject> ReActiveObjects = new List<GameObject>();

        public string TriggerName { get; set; }

        public bool OnEvent(string eventName, object w, object l)
        {
            if (eventName != "CatchFire")
                return false;

            for (int t = 0; t < ActiveObjects.Count; ++t)
            {
                if (ActiveObjects[t] != null)
                    ActiveObjects[t].SetActive(true);
            }

            for (int t = 0; t < ReActiveObjects.Count; ++t)
            {
                if (ReActiveObjects[t] != null)
                {
                    // Toggling off and then on makes objects that are already active go through
                    // their disable and enable callbacks again.
                    ReActiveObjects[t].SetActive(false);
                    ReActiveObjects[t].SetActive(true);
                }
            }

            return true;
        }
    }
}
