/*
 * Drives the bottom portrait panel for the selected troop. Selection-change and toggle messages
 * decide visibility, pick a portrait slot by the troop's "Body" part, and set the image and name.
 * Update feeds the current and initial unit counts into two change notifiers that rewrite the
 * count text, and refreshes troop abilities. When an Animator exists, its "show" flag gates the
 * ability refresh, and Disable deactivates the whole object and clears image and name.
 */
using Mivador.Unit;
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using Mivador;

namespace Mivador.UI
{
    public class UI_BattleUI_Bottom_Portrait : MonoBehaviour
    {
        public Image ImgPortrait;
        [SerializeField]
        private Button deselect;
        public RectTransform DefaultPortraitPos;
        /// <summary>
        /// Parent whose children are portrait slots; they are cached by name in Awake and matched
        /// against the troop's Body part.
        /// </summary>
        public RectTransform PortraitPositions;
        [Header("Readonly text field used to display character's name")]
        public Text TextCharacterName;
        [Header("Readonly text field used to display count of units in troop")]
        public Text TextUnitCount;

        protected MivadorValueChangedNotifyInt _unitCurCount = new MivadorValueChangedNotifyInt();
        protected MivadorValueChangedNotifyInt _unitInitCount = new MivadorValueChangedNotifyInt();
        Animator animator;
        Dictionary<string, Transform> _dictCache = new Dictionary<string, Transform>();
        /// <summary>
        /// Set half a second ahead when the panel is toggled on; the ability refresh waits until
        /// Time.time passes it.
        /// </summary>
        float nextAbilityUpdateTime;

        void Awake()
        {
            Share<MessageCenter>.shared.Register(this);
            animator = GetComponent<Animator>();
            // The animator starts disabled and the panel is pinned at y 0 until Show turns the
            // animator on.
            if (animator)
            {
                animator.enabled = false;
                RectTransform rt = GetComponent<RectTransform>();
                Vector2 v2 = rt.anchoredPosition;
                v2.y = 0;
                rt.anchoredPosition = v2;
                UI_BattleUI_ArmsIcon icon = GetComponentInChildren<UI_BattleUI_ArmsIcon>();
                if (icon)
                {
                    Share<MessageCenter>.shared.Register(icon);
                }
            }

            foreach (Transform tr in PortraitPositions.transform)
            {
                _dictCache[tr.name] = tr;
            }

            // Both notifiers share one handler, so a change in either count rewrites the whole
            // text.
            _unitCurCount.OnValueChanged += OnUnitCountChanged;
            _unitInitCount.OnValueChanged += OnUnitCountChanged;
        }

        void Start()
        {
            if (Singleton<TroopMgr>.shared.TroopSelected == null)
            {
                Disable();
            }
        }

        void Show(bool show)
        {
            if (animator)
            {
                animator.enabled = true;
                // nameof(show) yields "show", the same parameter name Update reads with GetBool.
                animator.SetBool(nameof(show), show);
            }

        }

        public void Disable()
        {
            gameObject.SetActive(false);
            if (!ImgPortrait)
                return;
            MivadorTextureUtility.UpdateImage(ImgPortrait, (Sprite)null);
            TextCharacterName.text = string.Empty;
        }

        void OnDestroy()
        {
            Share<MessageCenter>.shared.UnRegister(this);
        }

        void Update()
        {
            Troop t = Singleton<TroopMgr>.shared.TroopSelected;
            if (t == null)
            {
                _unitCurCount.Value = 0;
                _unitInitCount.Value = 0;
            }
            else if (t.Data != null)
            {
                _unitCurCount.Value = t.Units.Count;
                _unitInitCount.Value = t.Data.InitUnitCount;
            }

            // While the animator runs with "show" false, the ability refresh below is skipped; the
            // unit counts above still update.
            if (animator && animator.enabled)
            {
                if (!animator.GetBool("show"))
                {
                    return;
                }
            }
            // Nothing here moves nextAbilityUpdateTime forward, so once it has passed, the refresh
            // runs on every visible frame.
            if (nextAbilityUpdateTime < Time.time)
            {
                UI_BattleUI_TroopAbility ui = GetComponentInChildren<UI_BattleUI_TroopAbility>(true);
                if (ui)
                {
                    ui.UpdateAbilities();
                }
            }
        }

        [OnMessageAttribute("WM.TROOP.SELECTCHANGED")]
        void OnMsgSelectChanged(object w, object a)
        {
            Troop t = w as Troop;
            // An escorting troop shows the portrait of the troop it escorts; that troop must also
            // be local, or the panel is disabled.
            if (null != t && t.EscortTarget != null)
            {
                t = t.EscortTarget;
            }
            if (t == null || t.Data == null || Singleton<TroopMgr>.shared.TroopSelected == null || !Singleton<TroopMgr>.shared.IsLocalTroop(t))
            {
                Disable();
                return;
            }
            gameObject.SetActive(true);
            Show(true);
            string body = null;
            var portrait = t.Data.CustomizedPortrait;
            if (portrait != null)
                portrait.DictParts.Dict.TryGetValue("Body", out body);
            Transform pos = null;
            if (!string.IsNullOrEmpty(body))
            {
                _dictCache.TryGetValue(body, out pos);
            }
            // Falls back to DefaultPortraitPos when there is no Body part or no slot with that
            // name.
            pos = pos == null ? DefaultPortraitPos : pos;
            if (!ImgPortrait)
                return;
            if (portrait != null)
                MivadorTextureUtility.UpdateImage(ImgPortrait, portrait.TPortrait);
            else
                MivadorTextureUtility.UpdateImage(ImgPortrait, (Sprite)null);
            // Reparenting and then resetting local position and scale snaps the image onto the
            // slot's origin at unit size.
            ImgPortrait.transform.SetParent(pos);
            ImgPortrait.transform.localPosition = Vector3.zero;
            ImgPortrait.transform.localScale = Vector3.one;
            if (TextCharacterName)
                TextCharacterName.text = portrait != null ? portrait.CharacterName : string.Empty;
        }

        [OnMessageAttribute("WM.TROOP.TOGGLEPORTRAIT")]
        void OnMsgToggle(object w, object a)
        {
            // Payloads that are not bool are ignored.
            if (w is bool)
            {
                bool show = (bool)w;
                if (show)
                {
                    nextAbilityUpdateTime = Time.time + 0.5f;
                    // Reruns the selection handling, so reopening the panel shows the current
                    // troop.
                    OnMsgSelectChanged(Singleton<TroopMgr>.shared.TroopSelected, null);
                }
                Show(show);
            }
        }

        [OnMessageAttribute("WM.GAME.RESETSCENE")]
        void OnResetScene(object w, object a)
        {
            Disable();
        }

        /// <summary>
        /// Ignores pre and cur and reads both notifiers; 37 of 50 units shows "37/50".
        /// </summary>
        protected void OnUnitCountChanged(int pre, int cur)
        {
            if (TextUnitCount)
            {
                TextUnitCount.text = $"{_unitCurCount.Value}/{_unitInitCount.Value}";
            }
        }
    }
}
