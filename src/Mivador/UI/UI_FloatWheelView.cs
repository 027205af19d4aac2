/*
 * Holds the item prefab and two pooled lists kept in step by index, one of item GameObjects and
 * one of their UI_FloatWheelItem components. Awake clears any serialized entries before connecting
 * through MVCConnector.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Mivador.UI
{
    public class UI_FloatWheelView : MonoBehaviour
    {
        public List<GameObject> ListGOItems;
        public List<UI_FloatWheelItem> ListItems;
        public GameObject PrefabItem;

        private void Awake()
        {
            ListGOItems = new List<GameObject>();
            ListItems = new List<UI_FloatWheelItem>();
            MVCConnector.InstantiateMVC(this);
        }
        
    }
}
