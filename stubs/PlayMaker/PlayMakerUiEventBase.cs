// Stand-in for PlayMaker's uGUI proxies (HutongGames.PlayMaker): the base of the components that turn UI events into FSM events, sent to the PlayMakerFSMs on the same GameObject.
using UnityEngine;

namespace HutongGames.PlayMaker
{
    public abstract class PlayMakerUiEventBase : MonoBehaviour
    {
        protected bool initialized;

        protected void OnEnable()
        {
            Initialize();
        }

        protected virtual void Initialize()
        {
            initialized = true;
        }

        protected void SendEvent(FsmEvent fsmEvent)
        {
            foreach (var fsm in GetComponents<PlayMakerFSM>())
                fsm.Fsm.Event(fsmEvent);
        }
    }
}
