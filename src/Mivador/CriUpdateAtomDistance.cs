/*
 * Writes the owner's scaled distance from the audio listener into two AISAC controls on each
 * listed CRI Atom source. This happens every frame when AutoUpdateDistance is set, or on demand
 * through UpdateDistance. The value comes from AudioMgr.GetDistanceFromListener, so it is 0 when
 * no AudioMgr exists. Null entries are skipped.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Mivador
{
    public class CriUpdateAtomDistance : MonoBehaviour
    {
        public List<CriAtomSource> ListAtom;
        // 如果是需要動態更新的角色，勾這個就可以
        public bool AutoUpdateDistance;

        void Update()
        {
            if (AutoUpdateDistance)
                UpdateDistance();
        }

        public void UpdateDistance()
        {
            float distance = AudioMgr.GetDistanceFromListener(this.transform);
            foreach (var a in ListAtom)
            {
                if (a != null)
                {
                    a.SetAisacControl("AC_Distance_Unit_P3", distance);
                    a.SetAisacControl("AC_Distance_All", distance);
                }
            }
        }
    }
}
