/*
 * Lets the player pick a ground point for a troop to force-attack. OnTrigger creates the range
 * indicator once, subscribes OnClick to it and shows it at the captain. A valid click moves the
 * troop, drops a mark prefab at the chosen point and hands that point to the first unit's
 * force-attack target component. Only one mark from this ability exists at a time, and the
 * cooldown starts in OnActive rather than on trigger.
 */
using UnityEngine;

namespace Mivador.Unit
{
    public class TroopAbilityForceAttack
    : TroopAbilityBase
    , ITroopAbilityHasTargetSelector
    {
        [Header("用于给玩家提示强制攻击位置的标记")]
        public GameObject PrefabForceAttackMark;

        protected Troop _last_troop;

        [Header("选择位置时的指示器")]
        public GameObject PrefabForceAttackRangeIndicator;

        protected ForceAttack_RangeIndicator _instance_indicator;

        protected GameObject _force_attack_mark_obj;
        protected ForceAttack_RangeIndicator _force_attack_mark;

        /// <summary>
        /// A plain auto-property, so the description is not localized here.
        /// </summary>
        public override string Description
        {
            get;
            set;
        }

        public override void OnTrigger(Troop t)
        {
            base.OnTrigger(t);
            // The troop is stored before the null check, so a null trigger also clears it and
            // later clicks return early.
            _last_troop = t;

            if(t == null)
            {
                return;
            }

            // The indicator is created and subscribed once and then reused, so OnClick is not
            // subscribed again while it exists.
            if(_instance_indicator == null)
            {
                var obj = GameObject.Instantiate(PrefabForceAttackRangeIndicator);
                _instance_indicator = obj.GetComponent<ForceAttack_RangeIndicator>();
                _instance_indicator.OnClick += OnClick;
            }

            if(t.Captain != null)
            {
                // The indicator is placed at the captain but shown for the troop's first unit.
                TroopUnit target = t.Units[0];
                _instance_indicator.transform.position = t.Captain.transform.position;
                _instance_indicator.gameObject.SetActive(true);
                _instance_indicator.Show(target);
            }
        }

        void OnClick(bool is_valid, Vector3 target_pos, Vector3 move_pos)
        {
            if(!is_valid || _last_troop == null || _last_troop.Units.Count <= 0)
            {
                return;
            }

            // Any previous mark is destroyed first, so at most one mark from this ability exists.
            if(_force_attack_mark != null)
            {
                Destroy(_force_attack_mark.gameObject);
                _force_attack_mark = null;
            }

            try
            {
                // Only troops whose first unit has a force-attack target component are affected;
                // others get no move and no mark.
                var target = _last_troop.Units[0].GetComponentInChildren<IUnitForceAttackTarget>();
                if(target != null)
                {
                    _last_troop.SetDestination(move_pos, false, true, default, false, false, true);

                    var pos = target_pos;
                    _force_attack_mark = Instantiate(PrefabForceAttackMark).GetComponent<ForceAttack_RangeIndicator>();
                    _force_attack_mark.transform.position = pos;
                    _force_attack_mark.ShowMark(target_pos, _last_troop.Units[0], _instance_indicator);
                    _force_attack_mark.gameObject.SetActive(true);

                    target.TargetPosIndicator = _force_attack_mark.gameObject;
                    target.TargetPos = pos;
                    target.ForceAttack = true;

                    // Deselects whichever troop is currently selected, which need not be
                    // _last_troop.
                    Singleton<TroopMgr>.shared.DeselectTroopBasedOnInteractionMode(
                        Singleton<TroopMgr>.shared.TroopSelected, TroopMgr.WhoWannaDeselectTroopEnum.CastingSkill_Active);
                }
            }
            catch
            {
                // On any exception the new mark is destroyed so that it is not left in the scene.
                if(_force_attack_mark != null)
                {
                    Destroy(_force_attack_mark.gameObject);
                    _force_attack_mark = null;
                }
            }
        }

        public override void OnActive(Troop t, object customData)
        {
            StartCD(1);
        }

        public override bool Interrupt()
        {
            return true;
        }

        public override void OnInterruption(Troop t)
        {
        }

        public override void OnFinish(Troop t)
        {
        }
    }
}
