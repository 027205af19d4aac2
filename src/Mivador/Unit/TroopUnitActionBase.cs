/*
 * Base for per-command unit behaviours. On Awake it finds the owning TroopUnit and the nearest
 * TroopUnitActionMgr above it, then registers itself for each command in ListCommand. Subclasses
 * supply DoAction as a coroutine body, and FinishAction marks a top-level command as done.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace Mivador.Unit
{
    public abstract class TroopUnitActionBase : MonoBehaviour, ITroopUnitAction
    {

        /// <summary>
        /// Commands this behaviour answers; the manager keeps one action per command, so a later
        /// registration replaces an earlier one.
        /// </summary>
        public List<TroopCommandEnum> ListCommand = new List<TroopCommandEnum>();

        [System.NonSerialized]
        protected TroopUnit _troopUnit;
        [System.NonSerialized]
        protected ITroopUnitActionMgr _mgr;

        public abstract IEnumerator DoAction(bool isSubAction, object wParam, object lParam);

        protected void FinishAction(bool isSubAction)
        {
            // A sub-action runs inside another action, and that outer action owns the finished
            // flag.
            if (isSubAction)
            {
                return;
            }
            if (null != _troopUnit)
            {
                _troopUnit.TroopCommandFinished = true;
            }
        }

        protected void Awake()
        {
            _troopUnit = GetComponentInParent<TroopUnit>();

            // Runs before manager registration; tu is null when no TroopUnit exists in the
            // parents.
            OnRegisterCustomData(_troopUnit);

            var mgr = GetComponentInParent<TroopUnitActionMgr>();
            if (null != mgr)
            {
                _mgr = mgr;
                foreach (var action in ListCommand)
                {
                    mgr.Register(action, this);
                }
            }
        }

        protected virtual void OnRegisterCustomData(TroopUnit tu)
        {

        }

    }
}
