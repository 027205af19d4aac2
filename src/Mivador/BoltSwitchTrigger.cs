/*
 * Branches to one of several triggers by index: a valid, non-null entry replaces this trigger on
 * the stack and runs with it, while an index past the end of the list or a null entry falls
 * through to the usual InvokeNext.
 */
using System.Collections.Generic;
namespace  Mivador
{
    public class BoltSwitchTrigger : BoltFunctionTrigger
    {
        #region Properties
        /// <summary>
        /// The trigger should be invoked for one time, and no pause-recovery
        /// </summary>
        public List<BoltFunctionTrigger> TriggerSwitch;

        #endregion

        #region Methods
        public void InvokeIndex(int idx)
        {
            if (TriggerSwitch != null && idx < TriggerSwitch.Count && TriggerSwitch[idx] != null)
            {
                _currentStack.Pop();
                TriggerSwitch[idx].Invoke(_currentStack);
            }
            else
            {
                InvokeNext();
            }
        }

        #endregion
    }
}
