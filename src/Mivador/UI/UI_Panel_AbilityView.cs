/*
 * Holds the ability panel's scene references for the controller: the tile prefab, the two roots,
 * the button and its label, and the dog tag text and animation. Awake hands this view to
 * MVCConnector.
 */
using System;
using System.Collections.Generic;
using Mivador.Unit;
using UnityEngine;
using UnityEngine.UI;

namespace Mivador.UI
{
    public class UI_Panel_AbilityView : MonoBehaviour
    {
        public GameObject PrefabSkill;

        public RectTransform RootActiveSkills;

        public RectTransform RootPassiveSkills;

        /// <summary>
        /// Runtime-only tile pools that the controller grows and reuses.
        /// </summary>
        [HideInInspector]
        [NonSerialized] public List<UI_Panel_AbilityItem> ListGoActiveSkills = new List<UI_Panel_AbilityItem>();

        [HideInInspector]
        [NonSerialized] public List<UI_Panel_AbilityItem> ListGoPassiveSkills = new List<UI_Panel_AbilityItem>();

        public Button BtnUpgrade;

        public Text TxtUpgrade;

        public Text TxtDogTags;
        
        public GameObject DogTagsAnimation;


        private void Awake()
        {
            MVCConnector.InstantiateMVC(this);
        }
    }
}
