/*
 * Chains logic-unit triggers through a shared stack. A BoltFunctionTrigger pushes itself when
 * invoked and runs its registered action; InvokeNext pops the top entry and either starts
 * TriggerNext with the same stack or resumes whatever trigger now sits on top, and when the stack
 * is empty the boot loader is told the unit is complete. The base class keeps two multicast
 * actions, one for a normal invocation and one for a resume, and Register/UnRegister add or remove
 * callbacks without duplicating them.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Mivador;

namespace Mivador
{
#region LogicUnit Trigger
    /// <summary>
    /// Holds the call stack for one run; the boot loader is the fallback once nothing is left to
    /// resume.
    /// </summary>
    public class LogicUnitInvokeStack
    {
        private Stack<BoltFunctionTrigger> _stack;
        public LogicUnitBootLoader BootLoader;

        public LogicUnitInvokeStack(LogicUnitBootLoader bootLoader)
        {
            _stack = new Stack<BoltFunctionTrigger>();
            BootLoader = bootLoader;
        }
        public void Push(BoltFunctionTrigger item)
        {
            _stack.Push(item);
        }
        
        public BoltFunctionTrigger Peek()
        {
            if(_stack.Count > 0)
                return _stack.Peek();
            else 
                return null;
        }

        /// <summary>
        /// The top entry is a trigger that was invoked but has not yet called InvokeNext; it
        /// receives its resume action rather than a fresh invocation.
        /// </summary>
        public void InvokePeek()
        {
            BoltFunctionTrigger _TMPTrigger = this.Peek();
            if(_TMPTrigger != null)
                _TMPTrigger.InvokeResume(this);
            else
                BootLoader.OnUnitComplete();
        }

        public BoltFunctionTrigger Pop()
        {
            if(_stack.Count > 0)
                return _stack.Pop();
            else 
                return null;
        }

    }


    public class BoltFunctionTrigger : BoltFunctionTriggerBase
    {
        public MapEditLogicUnit LogicUnit;
        public BoltFunctionTrigger TriggerNext;
        protected LogicUnitInvokeStack _currentStack;

        /// <summary>
        /// Links itself to a MapEditLogicUnit on the same object when none was assigned, so the
        /// unit can reach its trigger.
        /// </summary>
        protected new void Awake()
        {
            base.Awake();
            if(LogicUnit == null)
            {
                LogicUnit = this.GetComponent<MapEditLogicUnit>();
                if (LogicUnit != null)
                    LogicUnit.Trigger = this;
            }
        }

        public void Invoke(LogicUnitInvokeStack stack)
        {
            _currentStack = stack;
            _currentStack.Push(this);
            InvokeInternal();
        }

        /// <summary>
        /// Pops the top entry before moving on, so the next trigger reuses the same stack at the
        /// same depth; with no TriggerNext, the enclosing trigger is resumed instead.
        /// </summary>
        public void InvokeNext()
        {
            if (_currentStack != null)
                _currentStack.Pop();
            if(TriggerNext != null)
            {
                TriggerNext.Invoke(_currentStack);
            }
            else
            {
                _currentStack.InvokePeek();
            }
        }
        /// <summary>
        /// Only runs the resume action; the stack is not pushed again because the resumed trigger
        /// is still on it.
        /// </summary>
        public void InvokeResume(LogicUnitInvokeStack stack)
        {
            _currentStack = stack;
            InvokeResumeInternal();
        }       
        
        /// <summary>
        /// Ends the unit directly through the nearest LogicUnitBootLoader in the parents, bypassing
        /// the stack.
        /// </summary>
        public void InvokeEnd()
        {
            LogicUnitBootLoader bootLoader = this.GetComponentInParent<LogicUnitBootLoader>();
            if (bootLoader != null)
                bootLoader.OnUnitComplete();
        }

    }

    public class BoltFunctionTriggerBase : MonoBehaviour
    {
        /// <summary>
        /// The action will call When InvokeInternal or Resume happened
        /// </summary>
        protected Action ActionFuncTrigger;
        
        /// <summary>
        /// The action for Resume call
        /// </summary>
        protected Action ActionResumeFuncTrigger;
        protected new void Awake()
        {
        }

        /// <summary>
        /// Duplicates are detected against the current invocation list, so registering the same
        /// delegate twice leaves one copy; a null action is ignored.
        /// </summary>
        public virtual void Register(Action action, bool resume = false)
        {
            if (action == null)
                return;

            Action tarAction = null;

            if (resume)
            {
                tarAction = ActionResumeFuncTrigger;
            }
            else
            {
                tarAction = ActionFuncTrigger;
            }

            if (tarAction == null)
            {
                if (resume)
                {
                    ActionResumeFuncTrigger = action;
                }
                else
                {
                    ActionFuncTrigger = action;
                }
            }
            else
            {
                HashSet<Delegate> _hashSet = new HashSet<Delegate>(tarAction.GetInvocationList());
                if (_hashSet.Contains(action))
                    return;

                if (resume)
                    ActionResumeFuncTrigger += action;
                else
                    ActionFuncTrigger += action;
            }
        }

        /// <summary>
        /// Removal is attempted only when the delegate is in the list; a missing delegate or a null
        /// action leaves both actions unchanged.
        /// </summary>
        public virtual void UnRegister(Action action, bool resume = false)
        {
            if (action == null)
                return;

            if (resume)
            {
                if (ActionResumeFuncTrigger == null)
                    return;
                HashSet<Delegate> _hashSet = new HashSet<Delegate>(ActionResumeFuncTrigger.GetInvocationList());
                if (_hashSet.Contains(action))
                    ActionResumeFuncTrigger -= action;
            }
            else
            {
                if (ActionFuncTrigger == null)
                    return;
                HashSet<Delegate> _hashSet = new HashSet<Delegate>(ActionFuncTrigger.GetInvocationList());
                if (_hashSet.Contains(action))
                    ActionFuncTrigger -= action;
            }

        }
        protected void InvokeInternal()
        {
            ActionFuncTrigger?.Invoke();
        }

        
        protected void InvokeResumeInternal()
        {
            ActionResumeFuncTrigger?.Invoke();
        }

        /// <summary>
        /// invoke the action(function) directly without trigger info
        /// </summary>
        public virtual void InvokeDirect()
        {
            InvokeInternal();
        }
    }
    #endregion
}
