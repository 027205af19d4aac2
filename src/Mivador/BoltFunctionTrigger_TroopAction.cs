/*
 * Fires the registered trigger action once a target troop is assigned: setting TargetTroop
 * restarts a coroutine that waits frame by frame until an action has been registered and then
 * invokes it. DictProperties holds loose key-value data alongside.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Mivador;
using Mivador.Unit;
using Unity.VisualScripting;

namespace  Mivador
{
    public class BoltFunctionTrigger_TroopAction : BoltFunctionTriggerBase
    {
        #region Variables
        //can not serialization;
        public Dictionary<string, object> DictProperties = new Dictionary<string, object>();
        #endregion

        #region Methods
        private Troop _TargetTroop;
        private Coroutine _CoInvoke;
        public Troop TargetTroop
        {
            get => _TargetTroop;
            set
            {
                _TargetTroop = value;
                if (_CoInvoke != null)
                    StopCoroutine(_CoInvoke);
                // Any earlier pending wait is stopped first, so assigning twice before
                // registration still invokes only once.
                _CoInvoke = StartCoroutine(CoInvoke());
            }
        }

        protected new void Awake()
        {
            if (TargetTroop != null)
            {
                if (_CoInvoke != null)
                    StopCoroutine(_CoInvoke);
                _CoInvoke = StartCoroutine(CoInvoke());
            }
        }

        IEnumerator CoInvoke()
        {
            while (ActionFuncTrigger == null)
            {
                yield return null;
            }
            InvokeInternal();
        }
        #endregion
    }
}
