/*
 * Shows a small indicator when a troop's group has been overridden, tinting one image with the
 * original group's color and one with the override group's color. UpdateIndicator runs the
 * one-time Init itself, so it works even if called before Awake.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Mivador.UI
{
    public class UI_TroopTeamConvertIndicator : MonoBehaviour
    {

        public Image ImgOrgColor;
        public Image ImgOverrideColor;
        public GameObject GORoot;

        private bool _init = false;
        void Awake()
        {
            Init();
        }

        void Init()
        {
            if (_init)
                return;
            _init = true;
            if (GORoot == null)
            {
                GORoot = this.gameObject;
            }

        }

        public void UpdateIndicator(int orgGroup, int overrideGroup)
        {
            Init();
            // Shown only for a real override: org 2 with override 3 shows it, while org 2 with
            // override 2 or override -1 hides it.
            bool _visual = orgGroup != overrideGroup && overrideGroup >= 0;
            GORoot.SetActive(_visual);

            // Colors are set only when a TroopColorMgr exists; otherwise the images keep whatever
            // color they had.
            if (_visual && CurrentBaseT<Unit.TroopColorMgr>.current != null)
            {
                if (ImgOrgColor != null)
                    ImgOrgColor.color = CurrentBaseT<Unit.TroopColorMgr>.current.TroopColorUI(orgGroup);
                if (ImgOverrideColor != null)
                    ImgOverrideColor.color = CurrentBaseT<Unit.TroopColorMgr>.current.TroopColorUI(overrideGroup);
            }
        }




    }


}
