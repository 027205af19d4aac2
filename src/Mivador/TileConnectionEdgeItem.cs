/*
 * Lists edge variants for one edge direction id, gathered by a parent switch.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Mivador
{
    public class TileConnectionEdgeItem : MonoBehaviour
    {
        public List<TileConnectionSwitch.ConnectionItem> Item;
        public int EdgeDirecionID;
    }
}
