/*
 * Runs the battle input state machine. Awake collects every IFSMBehaviour<BattleStateType>
 * component on the same GameObject into ControllerStateDict, keyed by each behaviour's own
 * StateType, and Start enters NoneSelect. SwitchState calls OnStateExit on the old behaviour, then
 * looks up the new one and calls OnStateEnter on it. Update ticks the current behaviour once per
 * frame. While the state is NoneSelect, or no behaviour is set, Update also activates and updates
 * the NetworkMiniMapSignalCurrent instance if one exists. SetSkillIndicator and SetConstructor
 * reach through the dictionary to hand data to the ActiveAbility and Construct behaviours.
 */
using System.Collections.Generic;
using Mivador.Unit;
using UnityEngine;
using UnityEngine.EventSystems;
using LORVIRA.UI;
using System;

namespace Mivador.Core
{
    public class BattleFSMController : CurrentBaseT<BattleFSMController>
    {
        public enum BattleStateType
        {
            NoneSelect,    // 部队未选中状态
            Select,        // 部队选中状态
            ActiveAbility, // 部队的主动技能表现（如：指向性加成BUFF）
            Construct,     // 选中公式团的时候造塔或者造炮
            Possess        // 附体类战斗单位, 控制不同的战斗逻辑
        }

        /// <summary>
        /// Reads the live behaviour, so this throws NullReferenceException when no state is
        /// current, either before Start runs or after a SwitchState to an unregistered state.
        /// </summary>
        public BattleStateType CurrentState
        {
            get { return current_state_behaviour.StateType; }
        }

        public ConfirmUI ConfirmUI { get; private set; }

        private IFSMBehaviour<BattleStateType> current_state_behaviour;
        /// <summary>
        /// Filled by Awake with Dictionary.Add, so two components that report the same StateType
        /// make Awake throw ArgumentException.
        /// </summary>
        public Dictionary<BattleStateType, IFSMBehaviour<BattleStateType>> ControllerStateDict;
        public bool EnableDebuging;

        public BattleUserSelect BattleUserSelect;
        public BattleUserMove BattleUserMove;
        public BattleUserInteractive BattleUserInteractive;

        public void SwitchState(BattleStateType target_state_type)
        {
            if (current_state_behaviour != null)
            {
                current_state_behaviour.OnStateExit();
            }
            // TryGetValue writes straight into current_state_behaviour. An unregistered target
            // therefore leaves it null after the old state has already exited, and Update then
            // skips OnStateUpdate.
            if (ControllerStateDict.TryGetValue(target_state_type, out current_state_behaviour))
            {
                current_state_behaviour.OnStateEnter();
            }
            else
            {
                Debug.LogError(string.Format("Target State Illegal: {0}", target_state_type));
            }
        }

        /// <summary>
        /// The ActiveAbility entry has to be an ActiveAbilityBehaviour, because the as-cast gives
        /// null for any other type. If no ActiveAbility state is registered, the call does nothing.
        /// </summary>
        public void SetSkillIndicator(IIndicatorAction indicator)
        {
            IFSMBehaviour<BattleStateType> active;
            if (ControllerStateDict.TryGetValue(BattleStateType.ActiveAbility, out active))
            {
                (active as ActiveAbilityBehaviour).IndicatorAction = indicator;
            }
        }

        /// <summary>
        /// Same pattern as SetSkillIndicator. The Construct entry has to be a ConstructBehaviour,
        /// and the call does nothing if that state is missing.
        /// </summary>
        public void SetConstructor(TroopAbilityConstructBase constructor)
        {
            IFSMBehaviour<BattleStateType> construct;
            if (ControllerStateDict.TryGetValue(BattleStateType.Construct, out construct))
            {
                (construct as ConstructBehaviour).ConstructAbility = constructor;
            }
        }

        /// <summary>
        /// Casts an EventSystem ray at the current mouse position and returns true as soon as any
        /// hit object is on the layer named "UI". Hits on other layers are ignored, and no hits
        /// gives false.
        /// </summary>
        public bool IsPointerOverUIElement()
        {
            PointerEventData eventData = new PointerEventData(EventSystem.current);
            eventData.position = Input.mousePosition;
            List<RaycastResult> results = new List<RaycastResult>();
            EventSystem.current.RaycastAll(eventData, results);
            for (int i = 0; i < results.Count; i++)
            {
                if (results[i].gameObject.layer == LayerMask.NameToLayer("UI"))
                {
                    return true;
                }
            }
            return false;
        }

        public void FSMDebugLog(string debug_text)
        {
            if (EnableDebuging)
            {
                Debug.Log(debug_text);
            }
        }
        
        /// <summary>
        /// Clears the dialog before subscribing, then adds the confirm handler. The cancel handler
        /// is subscribed and the cancel button enabled only when cancelHandler is not null.
        /// </summary>
        public void SetupConfirmUI(Action confirmHandler, Action cancelHandler)
        {
            var confirm = ConfirmUI;
            confirm.Clear();
            bool enableCancel = cancelHandler != null;
            if (enableCancel)
            {
                confirm.OnCancel += cancelHandler;
            }
            confirm.OnConfirm += confirmHandler;
            confirm.HasPreview = true;
            confirm.Active = true;
            confirm.SetInteractive(true);
            confirm.EnableCancel(enableCancel);
        }
        
        private void Awake()
        {
            base.Awake();
            ControllerStateDict = new Dictionary<BattleStateType, IFSMBehaviour<BattleStateType>>();
            var state_behaviours = GetComponents<IFSMBehaviour<BattleStateType>>();
            if (state_behaviours.Length > 0)
            {
                for (int i=0; i<state_behaviours.Length; i++)
                {
                    ControllerStateDict.Add(state_behaviours[i].StateType, state_behaviours[i]);
                }
            }
            // Looked up once here among the children. SetupConfirmUI uses this reference and would
            // fail if no ConfirmUI child exists.
            ConfirmUI = GetComponentInChildren<ConfirmUI>();
        }

        private void Start()
        {
            SwitchState(BattleStateType.NoneSelect);
        }

        private void Update()
        {
            // Becomes true only when a state other than NoneSelect is current. That keeps the
            // mini-map signal from being shown and updated while a troop is selected, an ability
            // is aimed or construction is under way.
            var bIsActiveBehaviour = false;
            if (this.current_state_behaviour != null)
            {
                this.current_state_behaviour.OnStateUpdate();
                if (this.current_state_behaviour.StateType != BattleStateType.NoneSelect)
                {
                    bIsActiveBehaviour = true;
                }
            }

            // The mini-map signal is optional; when no instance is current, this part of Update is
            // skipped.
            var current = NetworkMiniMapSignalCurrent.current;
            if (!bIsActiveBehaviour && null != current)
            {
                current.gameObject.SetActive(!bIsActiveBehaviour);
                bIsActiveBehaviour = true;
                current.OnUpdate();
            }
        }
    }
}
