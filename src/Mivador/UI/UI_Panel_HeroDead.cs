/*
 * Fills the epitaph text with the current hero's character name each time the panel is shown. The
 * hall-of-fame button sends a message to dismiss that hero.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Mivador.UI
{
    public class UI_Panel_HeroDead : MonoBehaviour
    {
        public Text TxtEpitaph;
        private string orgEpitaph;

        private UI_Scene_HeroConfigure _ushcf;

        void Awake()
        {
            _ushcf = GetComponentInParent<UI_Scene_HeroConfigure>();
            // The template keeps its "{0}" placeholder. Every enable replaces it from this copy,
            // because after the first replacement the label itself no longer holds the
            // placeholder.
            orgEpitaph = TxtEpitaph.text;
        }

        void OnEnable()
        {
            TxtEpitaph.text = orgEpitaph.Replace("{0}", _ushcf.CurrentHero.CustomizedPortrait.CharacterName);
        }

        public void OnHallOfFame()
        {
            MessageCenter.shared.SendMessage("WM_UI_DISMISS_CURRENT_HERO");
        }
    }
}
