/*
 * A gate building that can be opened and closed, takes damage only while closed, and reports its
 * breaking. While it is alive, damage tells its TroopBuildingGroup that it is under attack. On the
 * first damage call after death, it resets the door triggers, reports the destruction, invokes
 * OnUnitDeath, and sends "WM.WALL.BREAK" plus an optional custom message; _sendMsg limits this to
 * one time. A hit handler added in OnAwake plays the hit or break animation and sound and removes
 * the attacker positions. Detection follows the door state, taken from a child GateController when
 * one exists.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace Mivador.Unit
{
    public class TroopUnitBuildingGate : TroopUnitBuilding, IGateAnimationControl
    {
        /// <summary>
        /// Optional message name sent on breaking, with WParam and LParam as its arguments; an
        /// empty value sends nothing.
        /// </summary>
        public string AdditionalMsgWhenBroken;

        public string WParam;

        public string LParam;

        [Header("门的中心点通常位于不可通行区域")]
        public Transform GatePositionOffset;

        public GameObject DoorDebris;

        public Animator GateAnim;

        protected bool _isDoorOpen = false;

        public GameObject AttackPosForward;

        public GameObject AttackPosAfterward;

        /// <summary>
        /// ListAttackerPosition builds this lazily from the two attack position objects and skips
        /// any that are unset.
        /// </summary>
        protected List<Transform> _ListAttackerPosition;

        protected GateController _gateController;

        /// <summary>
        /// Counts the opens from OpenDoor4PlayMaker that are still outstanding; the door closes
        /// only when the count returns to zero.
        /// </summary>
        protected int _doorOpenReferenceCount;

        private bool _sendMsg;

        public override List<Transform> ListAttackerPosition
        {
            get
            {
                // Built only one time. Later changes to the attack position fields do not rebuild
                // it, so the death paths clear it explicitly.
                if (_ListAttackerPosition == null)
                {
                    _ListAttackerPosition = new List<Transform>();
                    if (null != AttackPosForward)
                    {
                        _ListAttackerPosition.Add(AttackPosForward.transform);
                    }

                    if (null != AttackPosAfterward)
                    {
                        _ListAttackerPosition.Add(AttackPosAfterward.transform);
                    }
                }

                return _ListAttackerPosition;
            }
        }

        [System.Obsolete]
        protected IEnumerator CoCloseDoor4PlayMaker(float delay)
        {
            yield return new WaitForSeconds(delay);
            CloseDoor4PlayMaker();
        }

        [System.Obsolete]
        public void OpenDoor4PlayMaker(float closeDoorDelay = -1f)
        {
            if (!IsUnitAlive)
            {
                return;
            }

            // Both triggers are reset first so that a queued open or close left from earlier does
            // not fire after this one.
            _anim.ResetTrigger("OpenDoor");
            _anim.ResetTrigger("CloseDoor");
            if (!IsDoorOpen)
            {
                IsDoorOpen = true;
                _anim.SetTrigger("OpenDoor");
            }

            // Each open adds one reference even when the door is already open; for example, two
            // opens need two closes before the door shuts.
            _doorOpenReferenceCount++;
            // A delay of zero or less (the default is -1) leaves the door open until
            // CloseDoor4PlayMaker is called; a positive delay schedules one close.
            if (!Mathf.Approximately(closeDoorDelay, 0f) && closeDoorDelay >= 0f)
            {
                StartCoroutine(CoCloseDoor4PlayMaker(closeDoorDelay));
            }
        }

        [System.Obsolete]
        public void CloseDoor4PlayMaker()
        {
            if (!IsUnitAlive)
            {
                return;
            }

            _anim.ResetTrigger("OpenDoor");
            _anim.ResetTrigger("CloseDoor");
            // Clamped at zero so that extra closes cannot push the count negative and demand extra
            // opens later.
            _doorOpenReferenceCount = Mathf.Max(0, _doorOpenReferenceCount - 1);
            if (_doorOpenReferenceCount == 0 && IsDoorOpen)
            {
                _anim.SetTrigger("CloseDoor");
                IsDoorOpen = false;
            }
        }

        public bool IsDoorOpen
        {
            get
            {
                return _isDoorOpen;
            }

            set
            {
                _isDoorOpen = value;
            }
        }

        public void OnAnimationDoorOpen()
        {
        }

        public void OnAnimationDoorClose()
        {
        }

        protected override bool InternalTakeDamage(int randomSeed, float damage, Transform damageSource, Vector3 velocityAfterDeath, DamageTypeEnum damageType)
        {
            // The base result is returned unchanged. The messaging below reads state afterwards,
            // and any exception it throws is swallowed.
            bool result = base.InternalTakeDamage(randomSeed, damage, damageSource, velocityAfterDeath, damageType);
            try
            {
                TroopBuildingGroup componentInParent = GetComponentInParent<TroopBuildingGroup>();
                if (IsUnitAlive)
                {
                    if (componentInParent != null)
                    {
                        componentInParent.OnBuildingUnderAttack(base.transform);
                    }
                }
                else if (!_sendMsg)
                {
                    // This death branch and the message block below both test _sendMsg, which is
                    // set only at the end, so both run on the same first post-death call and
                    // neither runs again.
                    _anim.ResetTrigger("OpenDoor");
                    _anim.ResetTrigger("CloseDoor");
                    if (componentInParent != null)
                    {
                        PunBuildingDestroyed();
                    }

                    OnUnitDeath?.Invoke(Vector3.zero);
                }

                if (!_sendMsg && !IsUnitAlive)
                {
                    // GatePositionOffset is the message argument and may be null when unset.
                    Share<MessageCenter>.shared.SendMessage("WM.WALL.BREAK", GatePositionOffset, null);
                    if (!string.IsNullOrEmpty(AdditionalMsgWhenBroken))
                    {
                        Share<MessageCenter>.shared.SendMessage(AdditionalMsgWhenBroken, WParam, LParam);
                    }

                    _sendMsg = true;
                }
            }
            catch
            {
            }

            return result;
        }

        public override bool CanBeDetected
        {
            get
            {
                // The gate can be detected only while its door is closed.
                if (null == _gateController)
                {
                    return !_isDoorOpen;
                }

                return !_gateController.IsDoorOpen;
            }
        }

        protected override void OnAwake()
        {
            base.OnAwake();
            _gateController = GetComponentInChildren<GateController>();
            // GateAnim is used only as a fallback when the animator wrapper has no animator
            // assigned yet.
            if (_anim.AnimSingle == null)
            {
                _anim.AnimSingle = GateAnim;
            }

            // The handler reads IsUnitAlive at hit time. A live gate plays its hit reaction. A
            // dead gate plays the death animation, shows the debris, removes the attack positions
            // and plays the break sound.
            OnUnitHitEvent += delegate
            {
                if (IsUnitAlive)
                {
                    _anim.SetTrigger("Hit");
                    _gateController.PlayHitSound();
                }
                else
                {
                    _anim.ResetTrigger("OpenDoor");
                    _anim.ResetTrigger("CloseDoor");
                    _anim.ResetTrigger("Hit");
                    _anim.SetTrigger("Death");
                    _anim.SetBool("IsDead", true);
                    if (DoorDebris != null)
                    {
                        DoorDebris.SetActive(true);
                    }

                    try
                    {
                        if (AttackPosForward != null)
                        {
                            Object.Destroy(AttackPosForward);
                        }

                        if (AttackPosAfterward != null)
                        {
                            Object.Destroy(AttackPosAfterward);
                        }

                        AttackPosForward = null;
                        AttackPosAfterward = null;
                        ListAttackerPosition.Clear();
                    }
                    catch
                    {
                    }

                    _gateController.PlaySound("Break");
                }
            };

            // Attack positions start inactive; reading the property here builds the list if it has
            // not been built yet.
            foreach (Transform item in ListAttackerPosition)
            {
                item.gameObject.SetActive(value: false);
            }
        }

        public override Vector3 AgentPosition
        {
            get
            {
                // Agents are sent to the offset transform when it is set, otherwise to the gate
                // itself.
                if (!(null == GatePositionOffset))
                {
                    return GatePositionOffset.position;
                }

                return base.transform.position;
            }
        }

        protected override bool CanDamage(Transform damageSource)
        {
            // An open gate ignores damage from any source.
            return !_isDoorOpen;
        }

        protected override IEnumerator CoAfterDeathPhysical(Vector3 velocityAfterDeath)
        {
            // Repeats the attack-position cleanup from the hit handler; the null checks mean
            // whichever runs second finds nothing to destroy.
            try
            {
                if (AttackPosForward != null)
                {
                    Object.Destroy(AttackPosForward);
                }

                if (AttackPosAfterward != null)
                {
                    Object.Destroy(AttackPosAfterward);
                }

                AttackPosForward = null;
                AttackPosAfterward = null;
                ListAttackerPosition.Clear();
            }
            catch
            {
            }

            yield return null;
        }
    }
}
