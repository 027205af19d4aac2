using System;
using System.Collections.Generic;
using UnityEngine;

namespace Mivador.Campaign
{
    /// <summary>
    /// The marker over a node that shows the kind of event waiting there.
    /// </summary>
    public class MapNodeEventMarker : MonoBehaviour
    {
        [Serializable]
        public class ItemEventMarker
        {
            public EnumNodeEventType EventType;
            public GameObject GOMarker;
        }

        public List<ItemEventMarker> ListMarkers = new List<ItemEventMarker>();

        /// <summary>
        /// Shows only the marker of type, or none when hidden.
        /// </summary>
        public void UpdaeMarker(EnumNodeEventType type, bool hidden)
        {
            foreach (var item in ListMarkers)
            {
                if (item == null || item.GOMarker == null)
                {
                    continue;
                }
                item.GOMarker.SetActive(!hidden && item.EventType == type);
            }
        }
    }
}
