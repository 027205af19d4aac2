/*
 * Holds the scene references the hero properties model draws into and wires buttons on. Awake
 * finds the enclosing UI_Scene_HeroConfigure before making the MVC connection. The model reads
 * USHCF.CurrentSlot from here when the hero selection changes.
 */
namespace Mivador.UI
{
    using UnityEngine;
    using UnityEngine.UI;

    public class UI_Panel_HeroPropertiesView : PanelBaseView
    {
        /// <summary>
        /// Filled in Awake from the parents, not from the inspector.
        /// </summary>
        [HideInInspector()]
        public UI_Scene_HeroConfigure USHCF;


        //====options
        //    user can turn on / off the + in HP and other attributes
        public bool SplitEnhanceValue = false;

        public Image ImgHeroPortrait;
        public PortraitRectHelper HeroPortraitRectHelper;
        /// <summary>
        /// Applied to the portrait when the hero is not available; otherwise the material is reset
        /// to null.
        /// </summary>
        public Material M_Gray;
        public Text TxtHeroPoint;
        public Text TxtTroopPoint;
        public Text TxtName;
        public Text TxtLevel;
        public Button BtnLevelUP;
        public Text TxtExperience;
        public Image ImgExperiencePercent;
        public Text TxtUnitExperience;
        public Image ImgUnitExperiencePercent;
        public Text TxtHP;
        public Text TxtAtk;
        public Text TxtSalary;
        public Text TxtUnits;
        public Button BtnHPIncrease;

        public Button BtnHPDecrease;

        public Button BtnUnitCountIncrease;

        public Button BtnUnitCountDecrease;

        public Button BtnSalaryIncrease;

        public Button BtnSalaryDecrease;

        /// <summary>
        /// Its active state is the panel's unsaved-changes flag, which OnMsgUpdateHeroProperties
        /// reads back.
        /// </summary>
        public Button BtnCancel;
        public Button BtnEditSkill;

        public Button BtnEditSiegeMachine;

        public Button BtnDismissHero;
        public Button BtnBackToTavern;

        public UI_Panel_Dismiss DialogDismiss;

        public UI_Panel_AbilityItem_ReadOnlyList SkillsReadOnly;

        public UI_Panel_AbilityItem_ReadOnlyList SiegeMachineReadOnly;

        public UI_Panel_AbilityItem_ReadOnlyList HeroTraitReadOnly;

        public Button BtnReady;
        public Image ImgReady;


        //=================================
        //==  Hero Status
        //=================================
        public UI_HeroStatusV2 HeroStatus;

        //=================================
        //==  indicators
        //=================================
        public UICountIndicatorMonoBahviour UnitAttack;
        public UICountIndicatorMonoBahviour UnitHP;

        /// <summary>
        /// Shown with state 0 for hero types that can construct and with state 1 for those that
        /// cannot.
        /// </summary>
        public GameObjectActiveSwitch ConstructingIndicator;

        private void Awake()
        {
            // Runs before the MVC connection so the model's handlers can already read USHCF.
            USHCF = GetComponentInParent<UI_Scene_HeroConfigure>();
            MVCConnector.InstantiateMVC(this);

        }
    }
}
