namespace  Mivador
{
    public class BoltLoopTrigger : BoltFunctionTrigger
    {
        #region Properties
        /// <summary>
        /// The trigger should be invoked for one time, and no pause-recovery
        /// </summary>
        public BoltFunctionTrigger TriggerLoop;

        #endregion

        #region Methods
        /// <summary>
        /// Starts the loop body on the same stack without popping this trigger, so it resumes here
        /// when the body ends.
        /// </summary>
        public void InvokeLoop()
        {
            if (TriggerLoop != null)
            {
                TriggerLoop.Invoke(_currentStack);
            }
            else
            {
                _currentStack.InvokePeek();
            }
        }
        #endregion
    }
}
