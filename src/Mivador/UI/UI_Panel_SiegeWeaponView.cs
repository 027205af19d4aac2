/*
 * Holds the scene references and the runtime item pools for the siege-weapon panel; only the
 * controller fills the two item lists.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Mivador.UI
{
    public class UI_Panel_SiegeWeaponView : MonoBehaviour
    {
        public GameObject PrefabSiegeWeapon;
        [NonSerialized]
        public List<UI_Panel_SiegeWeaponItem> ListGoMarketPlace = new List<UI_Panel_SiegeWeaponItem>();
        [NonSerialized]
        public List<UI_Panel_SiegeWeaponItem> ListGoStash = new List<UI_Panel_SiegeWeaponItem>();     
        public RectTransform RootMarketPlace;
        public RectTransform RootStash;
        public Button BtnPurchase;
        public Text TxtPurchase;
        public Text TxtStash;

        private void Awake()
        {
            // Hands this view to MVCConnector.InstantiateMVC in Awake, with no other arguments.
            MVCConnector.InstantiateMVC(this, null, null);
        }
    }
}
