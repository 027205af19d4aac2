/*
 * Drives a gate's open and close animation triggers with a reference count. Each open call adds a
 * holder, each close call removes one, and the close trigger fires only when the last holder
 * leaves. The transform stays in the troop unit manager's misc-object set from Awake to OnDestroy.
 */
using System.Collections;
using UnityEngine;

namespace Mivador.Unit
{
    public class GateAnimationControl : MonoBehaviour, IGateAnimationControl
    {
        public Animator _anim;

        protected int _doorOpenReferenceCount;

        public bool IsDoorOpen { get; set; }

        private void Awake()
        {
            Singleton<TroopUnitMgr>.shared.HashMiscObject.Add(transform);
        }

        private void OnDestroy()
        {
            Singleton<TroopUnitMgr>.shared.HashMiscObject.Remove(transform);
        }

        protected IEnumerator CoCloseDoor4PlayMaker(float delay)
        {
            yield return new WaitForSeconds(delay);
            CloseDoor4PlayMaker();
        }

        public void OpenDoor4PlayMaker(float closeDoorDelay = -1f)
        {
            if (!IsUnitAlive)
                return;

            // Clearing both triggers first stops a trigger that was set earlier but not yet
            // consumed from firing after this call.
            _anim.ResetTrigger("OpenDoor");
            _anim.ResetTrigger("CloseDoor");

            if (false == IsDoorOpen)
            {
                IsDoorOpen = true;
                _anim.SetTrigger("OpenDoor");
            }

            _doorOpenReferenceCount++;

            // Only a positive delay schedules an automatic close. The default of -1 and a delay of
            // zero leave the door held until CloseDoor4PlayMaker is called.
            if (false == Mathf.Approximately(closeDoorDelay, 0) && closeDoorDelay >= 0)
            {
                StartCoroutine(CoCloseDoor4PlayMaker(closeDoorDelay));
            }
        }

        public void CloseDoor4PlayMaker()
        {
            if (!IsUnitAlive)
                return;

            _anim.ResetTrigger("OpenDoor");
            _anim.ResetTrigger("CloseDoor");

            // Clamped at zero so extra closes cannot push the count negative. For example, two
            // opens then one close leave the count at 1 and the door open.
            _doorOpenReferenceCount = Mathf.Max(0, _doorOpenReferenceCount - 1);

            if (0 == _doorOpenReferenceCount && IsDoorOpen)
            {
                _anim.SetTrigger("CloseDoor");

                // tag this dorr as closed.
                IsDoorOpen = false;
            }
        }

        public bool IsUnitAlive => true;
    }
}
