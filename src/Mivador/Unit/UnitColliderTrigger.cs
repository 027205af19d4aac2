/*
 * On trigger contact with any object whose parent chain has an ItemInfo, optionally evaluates a
 * condition with TriggeringUnit and TargetUnit variables. If the condition passes and the owning
 * unit has an "EventHandler" component, it runs the subclass hook and then raises EventName with
 * the owner and the other object.
 */
using Mivador.Condition;
using System;
using UnityEngine;
using UnityEngine.AI;

namespace Mivador.Unit
{
    //此类约定，由事件触发Action(通过触发合作者).自己不能发声.
    public class UnitColliderTrigger : MonoBehaviour
    {
        public string EventName;
        protected ItemInfo _selfUC;
        protected ICondition _condition;
        protected Variables _variables = new Variables();

        protected void Awake()
        {
            _selfUC = GetComponentInParent<ItemInfo>();

            // Only direct children are searched, and the first ICondition found is used.
            foreach (Transform child in this.transform)
            {
				var c = child.GetComponent<ICondition>();
				if(c != null)
				{
					_condition = c;
					break;
				}
            }
        }

        protected void OnTriggerEnter(Collider other)
        {
            var otherUC = other.GetComponentInParent<ItemInfo>();
            if (otherUC == null || otherUC.gameObject == null) return;

            bool condition_ok = true;
            if (_condition != null)
            {
				_variables.SetValue("TriggeringUnit", _selfUC.gameObject);
				_variables.SetValue("TargetUnit", otherUC.gameObject);

				condition_ok = _condition.IsTrue(_variables);
            }
            
            if(condition_ok == true)
            {
				// Without a registered EventHandler nothing happens, not even the subclass hook.
				var evtHandle = _selfUC.UFCMgr["EventHandler"] as IUnitEventHandler;
				if(evtHandle != null)
				{
					// The hook runs before the event is raised, so handlers can read what it
					// stored, such as TargetLocked.
					OnTriggerEnterSuccess(otherUC);
					evtHandle.OnEvent(EventName, _selfUC.gameObject, otherUC.gameObject);
				}
            }
        }

        protected virtual void OnTriggerEnterSuccess(ItemInfo otheruc)
        {
            //可由子类重载
        }

    }
}
