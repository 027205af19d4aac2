/*
 * One rule a chosen part applies to another category's candidates: Replace substitutes ListItems,
 * Exclude removes those items, Include adds them.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Mivador.UI
{
    [Serializable]
    public class PortraitRandomItem
    {
        [Serializable]
        public enum PortraitRandomItemOptionEnum{
            Replace,
            Exclude,
            Include,
        }

        public PortraitRandomItemOptionEnum Option;
        public string ConfigName;
        public List<RectTransform> ListItems = new List<RectTransform>();
    }
}
