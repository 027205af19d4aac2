/*
 * Shows a hero's attribute rows either as plain values or as a diff against another hero, for
 * either the hero's own stats or its unit's stats. Two toggles pick the stat set and re-send one
 * of two messages through MessageCenter, and this same component receives those messages, because
 * it registers in Awake and unregisters in OnDestroy. org_hero is the baseline, taken from a
 * selection index, from a redirect, or from slot hero 0 on enable. compare_hero_cache keeps the
 * last hero passed with a compare message, so later toggle switches can redraw the diff without
 * one. need_compare decides which message the toggles send.
 */
using UnityEngine;
using UnityEngine.Events;

namespace Mivador.UI
{

    public class UI_AttributeCompareModel : MonoBehaviour, IMVCCallback
    {
        /// <summary>
        /// Read from OnMVCReady onward; nothing in this class assigns it.
        /// </summary>
        [MVCMember] private UI_AttributeCompareView _view;
        /// <summary>
        /// Set at the end of OnMVCReady; OnEnable does nothing until then, so an enable that comes
        /// before the toggles are wired sends no message.
        /// </summary>
        private bool init = false;
        public bool Init { get => init; }
        /// <summary>
        /// True when the hero toggle was the last one switched on; both display handlers use it to
        /// choose the Hero* fields over the Unit* fields.
        /// </summary>
        private bool showing_hero = false;
        /// <summary>
        /// Set by OnShowCompare and cleared by ClearAllCompareFormat, so after any plain display
        /// the toggles keep sending the original message until a new compare arrives.
        /// </summary>
        private bool need_compare = false;

        //full data
        private HeroSaveData org_hero = new HeroSaveData();
        /// <summary>
        /// Holds the last compared hero's data, so a compare message sent with no argument, as the
        /// toggles send it, redraws against this cache.
        /// </summary>
        private HeroSaveData compare_hero_cache = new HeroSaveData();

        private int last_selected_hero_index = 0;

        void IMVCCallback.OnMVCReady()
        {
            // Only the switch-on edge is handled; the event for the toggle turning off is ignored,
            // so one click sends one message.
            _view.Toggle_HeroStatus.onValueChanged.AddListener((value) =>
            {
                if (value)
                {
                    // Moving the active toggle to the end of its parent's children draws it above
                    // its sibling.
                    _view.Toggle_HeroStatus.transform.SetAsLastSibling();
                    showing_hero = true;
                    if (need_compare)
                    {
                        Share<MessageCenter>.shared.SendMessage("WM_UI_EQUIPMENT_ATTRIBUTE_COMPARE");
                    }
                    else
                    {
                        Share<MessageCenter>.shared.SendMessage("WM_UI_EQUIPMENT_ATTRIBUTE_ORIGINAL");
                    }
                }
            });
            // Mirrors the hero toggle but selects the unit stat set.
            _view.Toggle_UnitStatus.onValueChanged.AddListener((value) =>
            {
                if (value)
                {
                    _view.Toggle_UnitStatus.transform.SetAsLastSibling();
                    showing_hero = false;
                    if (need_compare)
                    {
                        Share<MessageCenter>.shared.SendMessage("WM_UI_EQUIPMENT_ATTRIBUTE_COMPARE");
                    }
                    else
                    {
                        Share<MessageCenter>.shared.SendMessage("WM_UI_EQUIPMENT_ATTRIBUTE_ORIGINAL");
                    }
                }
            });
            init = true;
        }

        /// <summary>
        /// Resets need_compare and the compare styling of all seven rows; OnShowOriginal calls it
        /// first so no diff colouring stays on screen.
        /// </summary>
        protected void ClearAllCompareFormat()
        {
            need_compare = false;

            _view.AttributeHP.ClearCompareFormat();
            _view.AttributeAtk.ClearCompareFormat();
            _view.AttributeKnockDown.ClearCompareFormat();
            _view.AttributeKnockDownResist.ClearCompareFormat();
            _view.AttributeSpeed.ClearCompareFormat();
            _view.AttributeConstruct.ClearCompareFormat();
            _view.AttributeClimb.ClearCompareFormat();
        }

        [OnMessage("WM_UI_EQUIPMENT_ATTRIBUTE_ORIGINAL")]
        protected void OnShowOriginal(object w = null, object l = null)
        {
            // Messages that arrive while the panel is hidden are dropped; OnEnable re-sends the
            // original message to catch up.
            if (!gameObject.activeInHierarchy) return;

            ClearAllCompareFormat();

            if (showing_hero)
            {
                _view.AttributeHP.UpdateAttributeUnitData(org_hero.HeroHP.Value);
                _view.AttributeAtk.UpdateAttributeUnitData(org_hero.HeroAtk.Value);
                _view.AttributeKnockDown.UpdateAttributeUnitData(org_hero.HeroKnockDown.Value);
                _view.AttributeKnockDownResist.UpdateAttributeUnitData(org_hero.HeroKnockDownResist.Value);
                _view.AttributeSpeed.UpdateAttributeUnitData(org_hero.HeroSpeed.Value);
                // Construct and climb use the same hero flags in both branches; only the numeric
                // rows switch between hero and unit stats.
                _view.AttributeConstruct.UpdateAttributeUnitData(org_hero.EnableConstruct);
                _view.AttributeClimb.UpdateAttributeUnitData(org_hero.EnableClimb);
            }
            else
            {
                _view.AttributeHP.UpdateAttributeUnitData(org_hero.UnitHP.Value);
                _view.AttributeAtk.UpdateAttributeUnitData(org_hero.UnitAtk.Value);
                _view.AttributeKnockDown.UpdateAttributeUnitData(org_hero.UnitKnockDown.Value);
                _view.AttributeKnockDownResist.UpdateAttributeUnitData(org_hero.UnitKnockDownResist.Value);
                _view.AttributeSpeed.UpdateAttributeUnitData(org_hero.UnitSpeed.Value);
                _view.AttributeConstruct.UpdateAttributeUnitData(org_hero.EnableConstruct);
                _view.AttributeClimb.UpdateAttributeUnitData(org_hero.EnableClimb);
            }
            
        }

        [OnMessage("WM_UI_EQUIPMENT_ATTRIBUTE_COMPARE")]
        protected void OnShowCompare(object w = null, object l = null)
        {
            if (!gameObject.activeInHierarchy) return;

            // w carries the hero to compare; anything that is not a HeroSaveData counts as null.
            HeroSaveData CompareHero = (w == null ? null : w as HeroSaveData);
            // With no hero passed and a cache whose HeroID is still empty there is nothing to diff
            // against, so the current display stays as it is.
            if (CompareHero == null && compare_hero_cache.HeroID == string.Empty) return;
            need_compare = true;

            if (CompareHero != null)
            {
                // The passed hero's data replaces the cached one, and later toggle switches redraw
                // against it.
                compare_hero_cache.CopyDataFrom(CompareHero);
            }

            // Passed as the last argument to the knock-down, knock-down resist and speed rows
            // only.
            const int FloatConvert = 1;

            if (showing_hero)
            {
                // Each delta is compare minus original. For example, 120 HP against 100 gives +20,
                // and that signed value drives both the row text and HandleCompareFormat.
                int compareHP = compare_hero_cache.HeroHP.Value - org_hero.HeroHP.Value;
                _view.AttributeHP.UpdateAttributeUnitData(org_hero.HeroHP.Value, compare_hero_cache.HeroHP.Value, compareHP);
                _view.AttributeHP.HandleCompareFormat(compareHP, true);

                int compareAtk = compare_hero_cache.HeroAtk.Value - org_hero.HeroAtk.Value;
                _view.AttributeAtk.UpdateAttributeUnitData(org_hero.HeroAtk.Value, compare_hero_cache.HeroAtk.Value, compareAtk);
                _view.AttributeAtk.HandleCompareFormat(compareAtk, true);

                var compareKnockDown = compare_hero_cache.HeroKnockDown.Value - org_hero.HeroKnockDown.Value;
                _view.AttributeKnockDown.UpdateAttributeUnitData(org_hero.HeroKnockDown.Value, compare_hero_cache.HeroKnockDown.Value, compareKnockDown, FloatConvert);
                _view.AttributeKnockDown.HandleCompareFormat(compareKnockDown, true);

                var compareKDRes = compare_hero_cache.HeroKnockDownResist.Value - org_hero.HeroKnockDownResist.Value;
                _view.AttributeKnockDownResist.UpdateAttributeUnitData(org_hero.HeroKnockDownResist.Value, compare_hero_cache.HeroKnockDownResist.Value, compareKDRes, FloatConvert);
                _view.AttributeKnockDownResist.HandleCompareFormat(compareKDRes, true);

                var compareSpeed = compare_hero_cache.HeroSpeed.Value - org_hero.HeroSpeed.Value;
                _view.AttributeSpeed.UpdateAttributeUnitData(org_hero.HeroSpeed.Value, compare_hero_cache.HeroSpeed.Value, compareSpeed, FloatConvert);
                _view.AttributeSpeed.HandleCompareFormat(compareSpeed, true);

                // The boolean rows pass both flags to HandleCompareFormat instead of a delta, and
                // the compare hero's flag fills both of the last two arguments of
                // UpdateAttributeUnitData.
                _view.AttributeConstruct.UpdateAttributeUnitData(org_hero.EnableConstruct, compare_hero_cache.EnableConstruct, compare_hero_cache.EnableConstruct);
                _view.AttributeConstruct.HandleCompareFormat(org_hero.EnableConstruct, compare_hero_cache.EnableConstruct, true);
                _view.AttributeClimb.UpdateAttributeUnitData(org_hero.EnableClimb, compare_hero_cache.EnableClimb, compare_hero_cache.EnableClimb);
                _view.AttributeClimb.HandleCompareFormat(org_hero.EnableClimb, compare_hero_cache.EnableClimb, true);
            }
            else
            {
                int compareHP = compare_hero_cache.UnitHP.Value - org_hero.UnitHP.Value;
                _view.AttributeHP.UpdateAttributeUnitData(org_hero.UnitHP.Value, compare_hero_cache.UnitHP.Value, compareHP);
                _view.AttributeHP.HandleCompareFormat(compareHP, true);

                int compareAtk = compare_hero_cache.UnitAtk.Value - org_hero.UnitAtk.Value;
                _view.AttributeAtk.UpdateAttributeUnitData(org_hero.UnitAtk.Value, compare_hero_cache.UnitAtk.Value, compareAtk);
                _view.AttributeAtk.HandleCompareFormat(compareAtk, true);

                var compareKnockDown = compare_hero_cache.UnitKnockDown.Value - org_hero.UnitKnockDown.Value;
                _view.AttributeKnockDown.UpdateAttributeUnitData(org_hero.UnitKnockDown.Value, compare_hero_cache.UnitKnockDown.Value, compareKnockDown, FloatConvert);
                _view.AttributeKnockDown.HandleCompareFormat(compareKnockDown, true);

                var compareKDRes = compare_hero_cache.UnitKnockDownResist.Value - org_hero.UnitKnockDownResist.Value;
                _view.AttributeKnockDownResist.UpdateAttributeUnitData(org_hero.UnitKnockDownResist.Value, compare_hero_cache.UnitKnockDownResist.Value, compareKDRes, FloatConvert);
                _view.AttributeKnockDownResist.HandleCompareFormat(compareKDRes, true);

                var compareSpeed = compare_hero_cache.UnitSpeed.Value - org_hero.UnitSpeed.Value;
                _view.AttributeSpeed.UpdateAttributeUnitData(org_hero.UnitSpeed.Value, compare_hero_cache.UnitSpeed.Value, compareSpeed, FloatConvert);
                _view.AttributeSpeed.HandleCompareFormat(compareSpeed, true);

                _view.AttributeConstruct.UpdateAttributeUnitData(org_hero.EnableConstruct, compare_hero_cache.EnableConstruct, compare_hero_cache.EnableConstruct);
                _view.AttributeConstruct.HandleCompareFormat(org_hero.EnableConstruct, compare_hero_cache.EnableConstruct, true);
                _view.AttributeClimb.UpdateAttributeUnitData(org_hero.EnableClimb, compare_hero_cache.EnableClimb, compare_hero_cache.EnableClimb);
                _view.AttributeClimb.HandleCompareFormat(org_hero.EnableClimb, compare_hero_cache.EnableClimb, true);
            }
            
        }

        [OnMessage("WM_UI_HERO_SELECTION_CHANGE")]
        protected void OnHeroSelectChange(object w= null, object l=null)
        {
            // w is the selected index boxed as an int; null is logged and ignored.
            if (w == null)
            {
                Debug.LogError("Invalid Hero Index for AttributeCompare when receiving Hero Selection Change Message");
                return;
            }
            // A negative index means no hero is selected.
            if ((int)w < 0)
            {
                return;
            }

            // The index goes straight into ListHeroes with no bounds check in this method, so
            // senders must pass an index inside the current slot's hero list.
            last_selected_hero_index = (int)w;
            
            // org_hero now refers to the slot's own HeroSaveData object, not a separate instance.
            org_hero = GameSaveMgr.shared.CurrentGameSaveSlot.ListHeroes[last_selected_hero_index];

            // While hidden, only the baseline changes, and OnEnable draws it later.
            if (gameObject.activeInHierarchy)
            {
                Share<MessageCenter>.shared.SendMessage("WM_UI_EQUIPMENT_ATTRIBUTE_ORIGINAL");
            }
            
        }

        [OnMessage("WM_UI_EQUIPMENT_HERO_REDIRECT")]
        protected void OnHeroRedirect(object w = null, object l = null)
        {
            if (w == null)
            {
                Debug.LogError("Invalid HeroSaveData for AttributeCompare redirect!");
                return;
            }

            // The redirect replaces the baseline with the given object and leaves the compare
            // cache as it was.
            org_hero = w as HeroSaveData;

            if (gameObject.activeInHierarchy)
            {
                Share<MessageCenter>.shared.SendMessage("WM_UI_EQUIPMENT_ATTRIBUTE_ORIGINAL");
            }
        }

        private void Awake()
        {
            // Paired with UnRegister in OnDestroy, so the subscription lasts across disable and
            // enable cycles.
            Share<MessageCenter>.shared.Register(this);
        }

        private void OnEnable()
        {
            if (!init) return;
            
            // An existing baseline is redrawn as is; the fallback below runs only when org_hero is
            // null or its HeroID is empty.
            if (org_hero!=null && org_hero.HeroID != string.Empty)
            {
                Share<MessageCenter>.shared.SendMessage("WM_UI_EQUIPMENT_ATTRIBUTE_ORIGINAL");
                return;
            }

            // Falls back to the slot's first hero; with an empty hero list or a null first entry
            // nothing is sent and the rows keep their previous content.
            if(GameSaveMgr.shared.CurrentGameSaveSlot.ListHeroes.Count > 0 && GameSaveMgr.shared.CurrentGameSaveSlot.ListHeroes[0] != null)
            {
                last_selected_hero_index = 0;
                org_hero = GameSaveMgr.shared.CurrentGameSaveSlot.ListHeroes[0];
                Share<MessageCenter>.shared.SendMessage("WM_UI_EQUIPMENT_ATTRIBUTE_ORIGINAL");
            }
        }

        private void OnDestroy()
        {
            Share<MessageCenter>.shared.UnRegister(this);
        }
    }
}
