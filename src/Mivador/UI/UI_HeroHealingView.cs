/*
 * The healing panel's view: the leave button, the list root and the item prefab that
 * UI_HeroHealingController uses. Awake passes the view to MVCConnector.InstantiateMVC.
 */
using Mivador.UI;
using LORVIRA;
using UnityEngine;
using UnityEngine.UI;

namespace Mivador.UI
{
    public class UI_HeroHealingView
        : PanelBaseView
    {
        public Button       BtnLeave;
        public RectTransform RootListHero;
        public GameObject PrefabListHeroItem;
        private void Awake()
        {
            MVCConnector.InstantiateMVC(this);
        }
    }
}
