/*
 * Colors a team-color option from TroopColorMgr's color list, taking the entry at this object's
 * sibling index minus one; the first sibling, or any index past the list's end, leaves the image
 * unchanged.
 */
using Mivador.Unit;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Mivador
{
    public class UI_Network_TeamColorItem : MonoBehaviour
    {
        [SerializeField]
        Image ImgColor; 
        private void Start()
        {
            var idx = transform.GetSiblingIndex() - 1;
            List<TroopColorData> teamColorDatas = CurrentBaseT<TroopColorMgr>.current.ListColorData;
            if(idx >= 0 && idx < teamColorDatas.Count)
            {
                ImgColor.color = teamColorDatas[idx].GroupColor;
            }
            
        }
    }
}
