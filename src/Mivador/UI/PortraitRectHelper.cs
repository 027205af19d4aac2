/*
 * Maps hero types to portrait RectTransforms through an inspector-filled list that is searched in
 * order; the string-key lookup converts the key to a type through HeroKeys and then reuses the
 * type search.
 */
using UnityEngine;
using System.Collections.Generic;
using Mivador.Unit;
using static Mivador.Unit.HeroKeys;

namespace Mivador.UI
{
    public class PortraitRectHelper : MonoBehaviour
    {
        [System.Serializable]
        public struct PortraitRectData
        {
            public HeroType HeroType;
            public RectTransform TargetRect;
        }

        public List<PortraitRectData> PortraitRectDataList = new List<PortraitRectData>();

        /// <summary>
        /// Returns the first entry whose HeroType matches, so later duplicates are ignored; returns
        /// null when nothing matches or the list is empty.
        /// </summary>
        public RectTransform FindRectTransformByHeroType(HeroType target_type)
        {
            RectTransform find_result = null;

            foreach(var data in PortraitRectDataList)
            {
                if(data.HeroType == target_type)
                {
                    find_result = data.TargetRect;
                    break;
                }
            }

            return find_result;
        }

        public RectTransform FindRectTransformByHeroKey(string target_key)
        {
            return FindRectTransformByHeroType(HeroKeys.GetTypeByKey(target_key));
        }
    }
}
