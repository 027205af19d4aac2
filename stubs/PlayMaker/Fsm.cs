// Stand-in for PlayMaker (HutongGames.PlayMaker): the state machine. A state runs its actions' OnEnter, then their OnUpdate each frame until all have finished, then sends FINISHED; an event moves the machine along the current state's transition for it.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace HutongGames.PlayMaker
{
    public class FsmEvent
    {
        public FsmEvent(string name)
        {
            Name = name;
        }

        public string Name { get; }

        public static readonly FsmEvent Finished = new FsmEvent("FINISHED");
        public static readonly FsmEvent UiPointerClick = new FsmEvent("UI POINTER CLICK");
        public static readonly FsmEvent UiPointerDown = new FsmEvent("UI POINTER DOWN");
        public static readonly FsmEvent UiPointerEnter = new FsmEvent("UI POINTER ENTER");
        public static readonly FsmEvent UiPointerExit = new FsmEvent("UI POINTER EXIT");
        public static readonly FsmEvent UiPointerUp = new FsmEvent("UI POINTER UP");
        public static readonly FsmEvent UiIntValueChanged = new FsmEvent("UI INT VALUE CHANGED");
        public static readonly FsmEvent UiVector2ValueChanged = new FsmEvent("UI VECTOR2 VALUE CHANGED");
    }

    // What the last event carried, read by the state it leads to.
    public class FsmEventData
    {
        public int IntData;
        public Vector2 Vector2Data;
    }

    public class FsmState
    {
        public FsmState(string name, params FsmStateAction[] actions)
        {
            Name = name;
            Actions = actions;
            foreach (var action in actions)
                FillVariables(action);
        }

        public string Name { get; }

        public FsmStateAction[] Actions { get; }

        // Event name to the name of the state it leads to.
        public Dictionary<string, string> Transitions { get; } = new Dictionary<string, string>();

        // A saved FSM never holds a null variable field, so fields the caller left unset start empty.
        static void FillVariables(FsmStateAction action)
        {
            foreach (var field in action.GetType().GetFields())
            {
                if (field.GetValue(action) == null && (typeof(NamedVariable).IsAssignableFrom(field.FieldType) || field.FieldType == typeof(FsmOwnerDefault)))
                    field.SetValue(action, Activator.CreateInstance(field.FieldType));
            }
        }
    }

    public class Fsm
    {
        public static FsmEventData EventData = new FsmEventData();

        readonly List<FsmState> states = new List<FsmState>();

        public GameObject GameObject { get; set; }

        public string StartState { get; set; }

        public FsmState ActiveState { get; private set; }

        public FsmState AddState(string name, params FsmStateAction[] actions)
        {
            var state = new FsmState(name, actions);
            states.Add(state);
            if (StartState == null)
                StartState = name;
            return state;
        }

        public GameObject GetOwnerDefaultTarget(FsmOwnerDefault ownerDefault)
        {
            if (ownerDefault == null)
                return null;
            return ownerDefault.OwnerOption == OwnerDefaultOption.UseOwner ? GameObject : ownerDefault.GameObject.Value;
        }

        public void Start()
        {
            if (StartState != null)
                EnterState(StartState);
        }

        public void Update()
        {
            if (ActiveState == null)
                return;
            var state = ActiveState;
            foreach (var action in state.Actions)
            {
                if (!action.Finished)
                    action.OnUpdate();
                if (ActiveState != state)
                    return;
            }
            CheckFinished(state);
        }

        public void Event(FsmEvent fsmEvent)
        {
            if (ActiveState != null && fsmEvent != null && ActiveState.Transitions.TryGetValue(fsmEvent.Name, out var next))
                EnterState(next);
        }

        void EnterState(string name)
        {
            var state = states.Find(s => s.Name == name);
            if (state == null)
                return;
            if (ActiveState != null)
            {
                foreach (var action in ActiveState.Actions)
                    action.OnExit();
            }
            ActiveState = state;
            foreach (var action in state.Actions)
            {
                action.Fsm = this;
                action.Finished = false;
            }
            foreach (var action in state.Actions)
            {
                action.OnEnter();
                if (ActiveState != state)
                    return;
            }
            CheckFinished(state);
        }

        void CheckFinished(FsmState state)
        {
            foreach (var action in state.Actions)
            {
                if (!action.Finished)
                    return;
            }
            Event(FsmEvent.Finished);
        }
    }
}
