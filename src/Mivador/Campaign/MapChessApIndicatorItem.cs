/*
 * SetStat turns a fill code into the pip graphic to show: 1 shows ItemValid, 2 shows
 * ItemHighLight, and any other value shows neither. valid swaps between the normal and the invalid
 * background, and any child that is not assigned is skipped.
 */
using UnityEngine;

namespace Mivador.Campaign
{
    public class MapChessApIndicatorItem : MonoBehaviour
    {
        public GameObject ItemValid;
        public GameObject ItemHighLight;
        public GameObject BGNormal;
        public GameObject BGInvalid;
        public void SetStat(int fill, bool valid)
        {
            if (ItemValid != null)
            {
                ItemValid.SetActive(fill == 1);
            }
            if(ItemHighLight != null)
            {
                ItemHighLight.SetActive(fill == 2);
            }
            if (BGNormal != null)
            {
                BGNormal.SetActive(valid);
            }
            if (BGInvalid != null)
            {
                BGInvalid.SetActive(!valid);
            }
        }
    }
}
