/*
 * Lists corner variants for one corner direction id, gathered by a parent switch.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Mivador
{
    public class TileConnectionCornerItem : MonoBehaviour
    {
        public List<TileConnectionSwitch.CornerItem> Item;
        public int CornerDirecionID;
    }
}
