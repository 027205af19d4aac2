/*
 * A sort button that cycles between ascending and descending order; it is None only initially and
 * after Reset. Each click flips the state, notifies OnToggle subscribers, and fires an Animator
 * trigger named after the new state.
 */
using UnityEngine;
using UnityEngine.UI;
using Mivador;
using UnityEngine.EventSystems;
using System.Collections;
using System;

namespace LORVIRA.UI
{
    [DisallowMultipleComponent]
    [RequireComponent(typeof(Button), typeof(Animator))]
    public class UI_Sort_Toggle : MonoBehaviour, IResettable
    {
        public enum State
        {
            None,
            Ascending,
            Descending
        }
        private State state = State.None;

        private Button button;
        private Animator animator;

        public event Action<State> OnToggle;
        public bool Active => gameObject.activeSelf;

        public bool IsOn
        {
            get
            {
                return state != State.None;
            }
        }

        void Awake()
        {
            animator = GetComponent<Animator>();
            button = GetComponent<Button>();
            button.onClick.AddListener(OnClicked);
        }

        void OnClicked()
        {
            // IsOn is checked before the flip: clicking an already active button clears the
            // selection for 0.2 s as a flash.
            if (IsOn)
                StartCoroutine(CoFlashButton());
            // From None or Descending the next state is Ascending; from Ascending it is
            // Descending.
            state = state == State.Ascending ? State.Descending : State.Ascending;

            // After the flip the state is never None, so subscribers are notified on every click.
            if (IsOn)
                OnToggle?.Invoke(state);
            UpdateSortingState();
        }

        IEnumerator CoFlashButton()
        {
            EventSystem.current.SetSelectedGameObject(null);
            yield return new WaitForSeconds(0.2f);
            EventSystem.current.SetSelectedGameObject(gameObject);
        }

        private void UpdateSortingState()
        {
            // The trigger name is the enum name, so the Animator needs triggers named None,
            // Ascending and Descending.
            var param = state.ToString();
            if (animator)
                animator.SetTrigger(param);
        }

        public void Reset()
        {
            state = State.None;
            if (button)
                button.OnDeselect(null);
            UpdateSortingState();
        }

        public void Select()
        {
            button.OnSelect(null);
        }
    }
}
