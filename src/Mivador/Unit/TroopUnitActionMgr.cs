/*
 * Maps each command to one action and runs its DoAction as a coroutine on this component. A
 * top-level command stops every tracked coroutine and clears TroopCommandFinished before starting.
 * Sub-actions leave the others running, so an outer action can yield on the returned Coroutine.
 * Only one coroutine is tracked per command, and starting the same command again stops the
 * previous one. STOPALLACTION halts everything and marks the command finished.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Mivador.Unit
{
    /// <summary>
    /// 兵种战斗行为管理器，负责外部命令和行为的协程管理
    /// </summary>
    public class TroopUnitActionMgr : MonoBehaviour, ITroopUnitActionMgr
    {
        protected Dictionary<TroopCommandEnum, ITroopUnitAction> _dict = new Dictionary<TroopCommandEnum, ITroopUnitAction>();
        /// <summary>
        /// Latest coroutine for each command, kept so it can be stopped later.
        /// </summary>
        protected Dictionary<TroopCommandEnum, Coroutine> _dictLastCoroutine = new Dictionary<TroopCommandEnum, Coroutine>();
        protected TroopUnit _troopUnit;

        public void Register(TroopCommandEnum action, ITroopUnitAction impl)
        {
            _dict[action] = impl;
        }

        public Coroutine DoAction(TroopCommandEnum action, bool isSubAction, object wParam, object lParam)
        {
            if (TroopCommandEnum.STOPALLACTION == action)
            {
                StopAllAction();
                _troopUnit.TroopCommandFinished = true;
                return null;
            }
            if (!isSubAction)
            {
                StopAllAction();
                // The action sets the flag back to true itself, for example through FinishAction.
                _troopUnit.TroopCommandFinished = false;
            }
            var enumerator = _dict.TryGetValue(action, out var impl) ? impl.DoAction(isSubAction, wParam, lParam) : null;
            if (null == enumerator)
            {
                // An unregistered top-level command is marked finished at once; a registered
                // action whose DoAction returned null leaves the flag false.
                if (!isSubAction && null == impl)
                {
                    _troopUnit.TroopCommandFinished = true;
                }
                return null;
            }
            if (_dictLastCoroutine.TryGetValue(action, out var lastCoroutine) && null != lastCoroutine)
            {
                StopCoroutine(lastCoroutine);
            }
            // Coroutines start on this manager, so its StopCoroutine calls can stop them;
            // coroutines an action starts on its own component are not tracked here.
            var co = StartCoroutine(enumerator);
            _dictLastCoroutine[action] = co;
            return co;
        }

        protected void StopAllAction()
        {
            foreach (var kv in _dictLastCoroutine)
            {
                if (null != kv.Value)
                {
                    StopCoroutine(kv.Value);
                }
            }
            // Cleared after the loop because changing the dictionary during enumeration would
            // throw.
            _dictLastCoroutine.Clear();
        }

        protected void Awake()
        {
            _troopUnit = GetComponentInParent<TroopUnit>();
        }
    }
}
