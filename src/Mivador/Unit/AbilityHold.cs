/*
 * Gives a troop a hold order. The player aims a point and adjusts a hold radius with the mouse
 * wheel. The troop is then sent there with positive attack mode off and the radius stored on it.
 * While aiming, the selector's visibility events swap camera zoom for this cursor handler so the
 * wheel changes HoldRadius, and Update keeps the preview scaled to it. One static indicator,
 * shared by every AbilityHold, shows the selected troop's hold area around its destination and is
 * hidden while aiming.
 */
using UnityEngine;
using Mivador.UI;
using Mivador.Core;

namespace Mivador.Unit
{
    /// <summary>
    /// 据守（高级指令）
    /// </summary>
    public class AbilityHold : TroopAbilityBase, ICursorHandler, ITroopAbilityHasTargetSelector
    {
        /// <summary>
        /// 据守坐标指示器
        /// </summary>
        [Header("据守坐标指示器")]
        public GameObject PosIndicator;

        /// <summary>
        /// Current hold radius, kept within HoldRadiusClamp and reset to its minimum on Awake and
        /// on every trigger.
        /// </summary>
        [HideInInspector]
        public float HoldRadius = 5;

        [Header("据守范围限制")]
        public Vector2 HoldRadiusClamp = new Vector2(2.5f, 5f);

        [Header("据守范围缩放速度 系数")]
        public float ZoomSpeed = 20;

        //快捷键
        [Header("快捷键")]
        public KeyCode HotKeyCode = KeyCode.P;

        /// <summary>
        /// Always an advanced command; assignments are ignored.
        /// </summary>
        public override TroopAbilityTypeEnum AbilityType
        { 
            get => TroopAbilityTypeEnum.AdvancedCommand;
            set { } 
        }        

        #region Unity Hooks
        protected override void Awake()
        {
            base.Awake();                        

            var selectTarget = GetComponentInChildren<SelectTargetIndicator>(true);
            if (selectTarget != null)
            {
                selectTarget.OnClick += OnClick;
                selectTarget.NormalizedMousePos = true;
            }
            m_switch = GetComponentInChildren<GameObjectActiveSwitch>(true);
            // The selector must exist, because m_trigger is looked up beneath it.
            m_trigger = selectTarget.transform.GetComponentInChildren<UnitEffect_HightWhenEnteringTrigger>(true);            
            if (selectTarget != null)
            {
                // When aiming ends, camera zoom and the cursor handler are swapped back and the
                // shared indicator returns to the selected troop. When aiming starts, zoom is
                // turned off so the wheel only resizes the radius.
                selectTarget.OnInvisible += () =>
                {
                    CursorCurrent.Current.DisableCursorHandler(this);
                    EnableZoomCamera(true);
                    Show(Singleton<TroopMgr>.shared.TroopSelected);
                };
                selectTarget.OnVisible += () =>
                {
                    EnableZoomCamera(false);
                    CursorCurrent.Current.EnableCursorHandler(this);
                };

                // Every collider under the preview is disabled, so the preview raises no trigger
                // events.
                foreach (var item in m_trigger.GetComponentsInChildren<Collider>(true).EmptyIfNull())
                {
                    item.enabled = false;
                }
            }

            HoldRadius = HoldRadiusClamp.x;
        }
        private void Update()
        {
            
            // Does nothing until a troop with units has been triggered; a click clears _lastTroop
            // again.
            if(null == _lastTroop || _lastTroop.Units.Count == 0)
            {                
                return;
            }

            if (Input.mouseScrollDelta.y != 0)
            {
                // Wheel input is scaled by frame time. Example: a delta of 1 at 0.016 s with
                // ZoomSpeed 20 adds 3.2, and the clamp then keeps the result within 2.5 to 5 by
                // default.
                HoldRadius += Input.mouseScrollDelta.y * Time.deltaTime * ZoomSpeed * 10;
                HoldRadius = Mathf.Clamp(HoldRadius, HoldRadiusClamp.x, HoldRadiusClamp.y);


                if (TutorialEnabled && TutorialManager.CurrentTutorial <= TutorialManager.TutorialType.MOUSE_ADVANCED_COMMAND_HOLD_AREA_SIZE)
                {
                    Share<MessageCenter>.shared.SendMessage("WM_TUTORIAL_COMPLETE", TutorialManager.TutorialType.MOUSE_ADVANCED_COMMAND_HOLD_AREA_SIZE);
                }
            }

            Animator ani = null;
            if(null != m_switch && null != m_switch.CurrentShowGameObject)
            {
                var so = m_switch.CurrentShowGameObject.GetComponentInChildren<GameObjectActiveSwitch>();
                if (null != so)
                {
                    // The nested switch shows its second child only when the radius is about 1.25,
                    // and its first child otherwise.
                    so.Show(Mathf.Approximately(HoldRadius, 1.25f) ? 1 : 0);
                }
                ani = m_switch.CurrentShowGameObject.GetComponentInChildren<Animator>(false);
            }
            if (null != m_trigger)
            {
                // The preview is scaled to the diameter on x and z.
                m_trigger.transform.localScale = new Vector3(HoldRadius * 2, 1, HoldRadius * 2);
            }
            if (null != ani)
            {
                // Percent maps the radius linearly: 2.5 gives 0.2 and 5 gives 0.6.
                ani.SetFloat("Percent", (HoldRadius - 1.25f) / 6.25f);
            }
        }
        #endregion

        #region Save Data
        public override void Init()
        {
            base.Init();
        }

        #endregion

        #region Data
        /// <summary>
        /// The hot key comes from HotKeyCode; assignments are ignored.
        /// </summary>
        public override KeyCode HotKey
        {
            get => HotKeyCode;
            set
            {                
            }
        }
        public override string Description
        {
            get => LocalizedDataDescription();
            set => DataDescription = value;
        }
        public override string DescriptionByLevelStartFrom1(int level)
        {
            return "";
        }

        #endregion

        /// <summary>
        /// 本地数据
        /// </summary>
        protected Troop _lastTroop;
        protected GameObjectActiveSwitch m_switch;

        /// <summary>
        /// 打开ActiveSkillDescription时显示该指示器
        /// </summary>
        protected GameObject _Indicator;

        private UnitEffect_HightWhenEnteringTrigger m_trigger;

        /// <summary>
        /// Puts the shared indicator back on the selected troop, then acts only if a troop was
        /// triggered. Special battle statuses are cleared and the troop deselected even for an
        /// invalid point, which then ends the order.
        /// </summary>
        private void OnClick(bool valid, Vector3 pos)
        {
            Show(Singleton<TroopMgr>.shared.TroopSelected);
            if (null == _lastTroop) return;
            pos = GameUtility.NormalizePositionV3(pos, true);
            _lastTroop.ClearAllSpecialBattleStatus();
            this.DeSelTroop(_lastTroop);
            if (!valid)
            {
                return;
            }


            //需要先修改兵种攻击模式再改兵种命令，否则会出现 战斗->走->打断战斗
            var battles = _lastTroop.Units;
            Vector3 destionation;            
            foreach (var item in battles)
            {
                // Units whose current battle isn't a TroopUnitBattleBase keep their attack mode.
                var bb = item.BattleMgr.CurrentBattle as TroopUnitBattleBase;
                if (null == bb) continue;
                bb.PositiveAttackMode = false;                
            }
            // The radius is stored on the troop before the move. The move is then issued three
            // ways: a destination, overlap avoidance in TroopMgr, and a MOVEATTACK command.
            _lastTroop.HoldRadius = HoldRadius;
            destionation = pos + new Vector3(0.01f, 0, 0.01f);
            _lastTroop.SetDestination(destionation, false, false, default, false, true, true);
            Singleton<TroopMgr>.shared.SetDestinationAndAvoidTroopOverlap(_lastTroop, destionation, true, true, true);
            _lastTroop.ExecuteCommand(TroopCommandEnum.MOVEATTACK, destionation, null, true, true);
            _lastTroop.CurrentActionAbility = null;            
            _lastTroop.ShowWayPoints(true);
            if(TroopMgr.UserInteractionMode == TroopMgr.UserInteractionModeEnum.RTS)
            {
                Show(_lastTroop);
            }
            // Clearing the troop makes later clicks do nothing until the next OnTrigger.
            _lastTroop = null;

            if (TutorialEnabled && TutorialManager.CurrentTutorial <= TutorialManager.TutorialType.MOUSE_ADVANCED_COMMAND_HOLD_CONFIRM)
            {
                Share<MessageCenter>.shared.SendMessage("WM_TUTORIAL_COMPLETE", TutorialManager.TutorialType.MOUSE_ADVANCED_COMMAND_HOLD_CONFIRM);
            }
        }

        /// <summary>
        /// Static, so one indicator instance serves every AbilityHold. It is loaded from Resources
        /// on the first Show.
        /// </summary>
        private static AbilityHold_Range_Indicator_When_SelectTroop m_sharedIndicator_When_SelectTroop;

        /// <summary>
        /// Ignores the troop and returns the minimum radius.
        /// </summary>
        private float SelectRange(Troop t)
        {
            return HoldRadiusClamp.x;
        }
        public override void OnTrigger(Troop t)
        {            
            // Each trigger restarts at the minimum radius, and Show(null) below hides the shared
            // indicator while aiming. PosIndicator must be assigned.
            HoldRadius = HoldRadiusClamp.x;
            base.OnTrigger(t);
            _lastTroop = t;            

            var cursorHelper = PosIndicator.GetComponentInChildren<CursorSimpleHelper>(true);
            if(null != cursorHelper)
            {
                cursorHelper.Owner = t;
            }

            var indicator = PosIndicator.GetComponentInChildren<SelectTargetIndicator>();
            if (indicator != null)
            {
                var range = SelectRange(t);
                indicator.Show(t, t.Agent, true, range);
            }
            Show(null);

            if (TutorialEnabled && TutorialManager.CurrentTutorial <= TutorialManager.TutorialType.KEYBOARD_ADVANCED_COMMAND_HOLD)
            {
                Share<MessageCenter>.shared.SendMessage("WM_TUTORIAL_COMPLETE", TutorialManager.TutorialType.KEYBOARD_ADVANCED_COMMAND_HOLD);
            }
        }

        /// <summary>
        /// Always allows interruption and puts the shared indicator back on the selected troop.
        /// </summary>
        public override bool Interrupt()
        {
            Show(Singleton<TroopMgr>.shared.TroopSelected);
            return true;
        }

        public bool OnSetCursor()
        {
            // A radius of 1.25 or less uses the small-range cursor, and anything larger the large
            // one. _lastTroop must be set when this runs.
            _lastTroop.SetCursor(HoldRadius <= 1.25f ? CursorDataTypeEnum.HoldPosition_SmallRange : CursorDataTypeEnum.HoldPosition_LargeRange);
            return true;
        }

        public static bool IsOwner(Troop t)
        {
            // False until Show has created the shared indicator.
            if (null == m_sharedIndicator_When_SelectTroop) return false;
            return m_sharedIndicator_When_SelectTroop.Owner == t;
        }
        public static void Show(Troop t)
        {
            if (null == m_sharedIndicator_When_SelectTroop)
            {
                m_sharedIndicator_When_SelectTroop = GameObject.Instantiate(Resources.Load<GameObject>("Game/Effect/UI/AbilityHold_Range_Indicator_When_SelectTroop")).GetComponent<AbilityHold_Range_Indicator_When_SelectTroop>();
            }

            // The owner is recorded even when hiding. A null troop, or a hold radius of 0 or less,
            // hides the indicator.
            m_sharedIndicator_When_SelectTroop.Owner = t;
            if (null == t || t.HoldRadius <= 0)
            {
                m_sharedIndicator_When_SelectTroop.gameObject.SetActive(false);                
                return;
            }

            // Placed 0.2 units above the troop agent's destination and sized by the troop's stored
            // hold radius.
            m_sharedIndicator_When_SelectTroop.gameObject.transform.localPosition = t.Agent.destination + Vector3.up * 0.2f;
            m_sharedIndicator_When_SelectTroop.Show(t.HoldRadius);
        }
    }
}
