// Stand-in for PlayMaker (HutongGames.PlayMaker): the action base class an FSM state runs.
using UnityEngine;

namespace HutongGames.PlayMaker
{
    public abstract class FsmStateAction
    {
        public Fsm Fsm { get; internal set; }

        public GameObject Owner
        {
            get { return Fsm?.GameObject; }
        }

        public bool Finished { get; internal set; }

        public virtual void Reset()
        {
        }

        public virtual void OnEnter()
        {
        }

        public virtual void OnUpdate()
        {
        }

        public virtual void OnExit()
        {
        }

        public virtual string ErrorCheck()
        {
            return string.Empty;
        }

        public void Finish()
        {
            Finished = true;
        }
    }
}
