/*
 * Maps event names to multicast delegates and registers itself as the owning unit's "EventHandler"
 * function component in Awake. Events with no registered handler are ignored, and dispatch does
 * not consult the activation state.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Mivador.Unit
{
    public class UnitEventHandlerDefault : MonoBehaviour, IUnitEventHandler,IUnitFunctionComponent
    {
        public delegate void OnEvent(object w,object l);

		Dictionary<string, OnEvent> _dict = new Dictionary<string, OnEvent>();

		UnitFunctionComponentActive _funcActive = new UnitFunctionComponentActive();

		UnitFunctionComponentActive IUnitFunctionComponent.FuncActive { get { return _funcActive; } }

        private void Awake()
        {
            var uc = GetComponentInParent<ItemInfo>();
            // Requires an ItemInfo on this object or a parent; otherwise uc is null and this line
            // throws.
            uc.UFCMgr.RegisterFunctionComponent("EventHandler", this, true);
        }

        void IUnitEventHandler.OnEvent(string eventName, object wParam, object lParam)
		{
			if(_dict.ContainsKey(eventName))
			{
				_dict[eventName](wParam, lParam);
			}
		}

		public void RegisterEventHandler(string eventName,OnEvent handler)
		{
			if (_dict.ContainsKey(eventName))
			{
				// Combining delegates means every handler registered for a name runs, in
				// registration order.
				_dict[eventName] += handler;
			}
			else
			{
				_dict[eventName] = handler;
			}
		}
	}
}
