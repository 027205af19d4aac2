/*
 * Drives an ability button's look from its ability and from pointer state. Every state change
 * passes through Internal_UpdateStatus, which forces Disabled when the ability is null or has a
 * Count of zero, forces Normal while the ability's Percent is not 1, and writes the result as the
 * Animator's Index integer. Pointer events and the indicator start and end messages set the
 * m_hover, m_clicked and m_abilityActive flags that pick the requested state. Hovering also shows
 * the ability text in the shared TroopAbilityTips. Init is idempotent, so each entry point calls
 * it first.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using Mivador.Unit;

namespace Mivador.UI {
	/// <summary>
	/// Troop ability button UI.
	/// </summary>
    public class TroopAbilityUIBtn : MonoBehaviour, 
        IPointerEnterHandler, IPointerExitHandler, 
        IPointerDownHandler, IPointerUpHandler
    {
		/// <summary>
		/// Assigning an ability refreshes the type switches and the status right away.
		/// </summary>
		public ITroopAbility Ability { 
            get { 
                return m_Ability; 
            } 
            set {
                m_Ability = value;
                UpdateBtnAppearance (value);
            } 
        }

        /// <summary>
        /// The values are written as integers to the Animator's Index parameter, so reordering them
        /// changes which state each one maps to.
        /// </summary>
        public enum TroopAbilityUIBtnStatusEnum
        {
            Normal=0,
            Highlighted,
            Pressed,
            Selected,
            Disabled,
            None,
        }

        /// <summary>
        /// OnEnable resets this to None so the next status reaches the Animator even when it equals
        /// the one shown before the disable.
        /// </summary>
        TroopAbilityUIBtnStatusEnum m_lastStatus = TroopAbilityUIBtnStatusEnum.None;

        private ITroopAbility m_Ability;

        private Animator m_animator;

        private Button m_btn;


        #region unity messages
        void Awake() {
            Init();
        }

        void Init()
        {
            if (m_init)
            {
                return;
            }

            m_init = true;

            m_animator = GetComponentInChildren<Animator>(true);
            m_btn = GetComponentInChildren<Button>(true);

            // Registering lets the OnMessage handlers below receive events; OnDestroy unregisters.
            Share<MessageCenter>.shared.Register(this);
        }

        void OnEnable () {
			m_lastStatus = TroopAbilityUIBtnStatusEnum.None;
            UpdateBtnAppearance(Ability);
        }

        /// <summary>
        /// Clearing the flags means a re-enabled button starts from Normal or Disabled rather than
        /// from a leftover Pressed.
        /// </summary>
        void OnDisable() {
            m_hover = false;
            m_clicked = false;
            m_abilityActive = false;
        }

		void OnDestroy() {
            Share<MessageCenter>.shared.UnRegister(this);
        }

		void UpdateBtnAppearance(ITroopAbility a) {
            Init();

            int typeStatus = 0;
            // Constructing abilities select index 1 on every GameObjectActiveSwitch among the
            // children; any other type, or a null ability, selects index 0.
            if (a != null &&  a.AbilityType == TroopAbilityBase.TroopAbilityTypeEnum.Constructing)
            {
                typeStatus = 1;
            }

            GameObjectActiveSwitch[] grps = GetComponentsInChildren<GameObjectActiveSwitch>(true);
            if (grps != null)
            {
                foreach (var grp in grps)
                {
                    grp?.Show(typeStatus);
                }
            }

            if (!IsAbilityInteractable) {
                Internal_UpdateStatus(TroopAbilityUIBtnStatusEnum.Disabled);
            } else {
                Internal_UpdateStatus(m_clicked ? TroopAbilityUIBtnStatusEnum.Pressed : (m_hover ? TroopAbilityUIBtnStatusEnum.Highlighted : TroopAbilityUIBtnStatusEnum.Normal));
            }

        }
		#endregion

		#region message handler
		[OnMessage("WM.TROOPABILITY.INDICATOR.START")]
		void OnMsg2(object w, object l) {
            Init();

            // The start message carries the ability in w; only the button holding that same
            // ability reacts.
            ITroopAbility ta = w as ITroopAbility;
			if(null == ta) {
				return;
			}
            if(ta!= Ability) {
                return;
            }
			m_clicked = true;
			m_abilityActive = true;
            Internal_UpdateStatus(TroopAbilityUIBtnStatusEnum.Pressed);
		}

        [OnMessage("WM.TROOPABILITY.INDICATOR.END")]
        void OnMsg(object w, object l) {
            Init();

            // The end message carries a Troop in w, so every button whose ability belongs to that
            // troop returns to Normal.
            Troop t = w as Troop;
			if( null == t) {
				return;
			}
			if(null == Ability) {
				return;
			}
			if(t != Ability.TroopOwner) {
				return;
			}
			m_clicked = false;
			m_abilityActive = false;
			Internal_UpdateStatus(TroopAbilityUIBtnStatusEnum.Normal);
		}


		#endregion

		bool IsAbilityInteractable {
            get {

                ITroopAbility ab = Ability;
                if (ab == null) {
                    return false;
                }

                if (ab.Count == 0) return false;

                return true;
            }
        }
        bool IsColddowning() {

            // Any Percent not approximately 1 counts as cooling down. Ability must be non-null
            // here, which Internal_UpdateStatus ensures by checking IsAbilityInteractable first.
            return !Mathf.Approximately(Ability.Percent, 1);
        }
        public void UpdateStatus(TroopAbilityUIBtnStatusEnum status) {
            Init();

            // This sets interactable from the requested status; Internal_UpdateStatus then sets it
            // again from the status it actually applies.
            m_btn.interactable = (status!=TroopAbilityUIBtnStatusEnum.Disabled);

            Internal_UpdateStatus(status);

        }
		void Start() {
		}
        bool m_hover = false;
        bool m_clicked = false;
		bool m_init = false;
		bool m_abilityActive = false;

        public void OnPointerEnter(PointerEventData eventData)
        {
            Init();

            m_hover = true;
            if(m_clicked)
            {
                Internal_UpdateStatus(TroopAbilityUIBtnStatusEnum.Pressed);
            }
            else
            {
                Internal_UpdateStatus(TroopAbilityUIBtnStatusEnum.Highlighted);
            }
            if (null == Ability) {
                return;
            }

            string desc = Ability.Description;
            // Example: a Constructing ability whose troop has HeroNegativeStatusLazy gets a red
            // "Title-Description" line above its own description.
            if (Ability.AbilityType == TroopAbilityBase.TroopAbilityTypeEnum.Constructing && Ability.TroopOwner != null)
            {
                if (Ability.TroopOwner.ContainsProperty("HeroNegativeStatusLazy"))
                {
                    desc = string.Format("<color=red>{0}-{1}</color>\n", Ability.TroopOwner.Property<string>("HeroNegativeStatusLazy*Title", ""), Ability.TroopOwner.Property<string>("HeroNegativeStatusLazy*Description", "")) + desc;
                }
            }
            if (Ability.AbilityType == TroopAbilityBase.TroopAbilityTypeEnum.ActiveAbility && Ability.TroopOwner != null)
            {
                if (Ability.TroopOwner.ContainsProperty("HeroNegativeStatusWarWeary"))
                {
                    desc = string.Format("<color=red>{0}-{1}</color>\n", Ability.TroopOwner.Property<string>("HeroNegativeStatusWarWeary*Title", ""), Ability.TroopOwner.Property<string>("HeroNegativeStatusWarWeary*Description", "")) + desc;
                }
            }

            // Needs a TroopAbilityTips to be current whenever the ability is non-null.
            TroopAbilityTips.current.ShowTip(Ability.Title, desc, GetComponent<RectTransform>().position);
        }

		public void OnPointerExit(PointerEventData eventData)
        {
            Init();

            m_hover = false;
            if(!m_clicked)
            {
                Internal_UpdateStatus(TroopAbilityUIBtnStatusEnum.Normal);
            }

            if (null == Ability) {
                return;
            }
            TroopAbilityTips.current.HideTip();
        }

		void IPointerDownHandler.OnPointerDown(PointerEventData eventData)
        {
            // Only a single left click presses the button; double clicks and other mouse buttons
            // are ignored.
            if (1 != eventData.clickCount || PointerEventData.InputButton.Left != eventData.button) {
                return;
            }

            Init();
            Internal_UpdateStatus(TroopAbilityUIBtnStatusEnum.Pressed);
		}

		void IPointerUpHandler.OnPointerUp(PointerEventData eventData)
		{
			if (PointerEventData.InputButton.Left != eventData.button) {
				return;
			}
			Init();

			// An ability with a target selector stays Pressed after release, while it is hovered
			// or its indicator is active, until the end message clears it.
			if(m_hover || m_abilityActive) {
				if (Ability is ITroopAbilityHasTargetSelector)
				{
					Internal_UpdateStatus(TroopAbilityUIBtnStatusEnum.Pressed);
					return;				
				}
			
			}

			m_clicked = false;

			Internal_UpdateStatus(m_hover ? TroopAbilityUIBtnStatusEnum.Selected : TroopAbilityUIBtnStatusEnum.Normal);
		}

		void Internal_UpdateStatus(TroopAbilityUIBtnStatusEnum status) {
            Init();

            if (!IsAbilityInteractable) {
				status = TroopAbilityUIBtnStatusEnum.Disabled;
			} else if (IsColddowning()) {
				status = TroopAbilityUIBtnStatusEnum.Normal;
			}

			if (null != m_animator) {
				// Index is written only when the status changes, so repeated calls do not restart
				// Animator transitions.
				if (m_lastStatus != status) {
					m_animator.SetInteger("Index",(int)status);
				}
				m_lastStatus = status;
			}

			if(null != m_btn) {
				m_btn.interactable = (status != TroopAbilityUIBtnStatusEnum.Disabled);
			}
		}

    }

}
