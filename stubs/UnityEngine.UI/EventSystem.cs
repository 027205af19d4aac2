// Stand-in for Unity UI's EventSystems: EventSystem (selection, pointer-over, raycasts), the
// handler dispatch of ExecuteEvents and the pointer work of StandaloneInputModule, plus the
// entry points through which the player clicks, hovers, drags, types and chooses.
using System;
using System.Collections.Generic;
using UnityEngine.UI;

namespace UnityEngine.EventSystems
{
    public class EventSystem : UIBehaviour
    {
        private static readonly List<EventSystem> s_EventSystems = new List<EventSystem>();

        // The one mouse pointer (left button), kept between events as the input module keeps it.
        private static PointerEventData s_Pointer;
        private static Vector2 s_PointerPosition;

        [NonSerialized] private GameObject m_CurrentSelected;
        [NonSerialized] private bool m_SelectionGuard;

        public static EventSystem current
        {
            get { return s_EventSystems.Count > 0 ? s_EventSystems[0] : null; }
        }

        public GameObject currentSelectedGameObject { get { return m_CurrentSelected; } }

        public bool alreadySelecting { get { return m_SelectionGuard; } }

        protected override void OnEnable()
        {
            base.OnEnable();
            s_EventSystems.Add(this);
        }

        protected override void OnDisable()
        {
            s_EventSystems.Remove(this);
            base.OnDisable();
        }

        public void SetSelectedGameObject(GameObject selected)
        {
            SetSelectedGameObject(selected, new BaseEventData(this));
        }

        public void SetSelectedGameObject(GameObject selected, BaseEventData pointer)
        {
            if (m_SelectionGuard)
            {
                Debug.LogError("Attempting to select " + selected + " while already selecting an object.");
                return;
            }
            m_SelectionGuard = true;
            if (selected == m_CurrentSelected)
            {
                m_SelectionGuard = false;
                return;
            }
            Execute<IDeselectHandler>(m_CurrentSelected, h => h.OnDeselect(pointer));
            m_CurrentSelected = selected;
            Execute<ISelectHandler>(m_CurrentSelected, h => h.OnSelect(pointer));
            m_SelectionGuard = false;
        }

        /// <summary>True while the pointer is still where the player last put it over a live, active UI object.</summary>
        public bool IsPointerOverGameObject()
        {
            return s_Pointer != null && IsLiveAndActive(s_Pointer.pointerEnter) && (Vector2)Input.mousePosition == s_PointerPosition;
        }

        /// <summary>Finds the UI object the player last put the pointer over, when the event's position is that pointer's.</summary>
        public void RaycastAll(PointerEventData eventData, List<RaycastResult> raycastResults)
        {
            // No raycaster is asked here, unlike Unity's RaycastAll, which gathers the hits of
            // every active raycaster and sorts them; GraphicRaycaster results never reach this
            // list.
            raycastResults.Clear();
            var hit = PointerHit(eventData);
            if (hit != null)
                raycastResults.Add(new RaycastResult { gameObject = hit });
        }

        internal static GameObject PointerHit(PointerEventData eventData)
        {
            if (s_Pointer == null || eventData == null || eventData.position != s_PointerPosition)
                return null;
            var hit = s_Pointer.pointerCurrentRaycast.gameObject;
            return IsLiveAndActive(hit) && (Vector2)Input.mousePosition == s_PointerPosition ? hit : null;
        }

        // ---- the player's entry points ----

        /// <summary>Moves the pointer onto <paramref name="target"/> (null: off every UI object), sending exit and enter events.</summary>
        public static bool PlayerHover(GameObject target)
        {
            if (current == null || (target != null && !target.activeInHierarchy))
                return false;
            EngineLoop.WithContext(() => MoveOver(NextPointer(), target));
            return true;
        }

        /// <summary>A left click on <paramref name="target"/>: enter, down, up and click, as the input module sends them.</summary>
        public static bool PlayerClick(GameObject target)
        {
            if (current == null || target == null || !target.activeInHierarchy)
                return false;
            EngineLoop.WithContext(() =>
            {
                var pointer = NextPointer();
                MoveOver(pointer, target);
                Press(pointer, target);
                Input.ClickRelease = true;
                Release(pointer, target);
                Input.ClickRelease = false;
            });
            return true;
        }

        /// <summary>Presses on <paramref name="from"/>, drags onto <paramref name="to"/> and releases there.</summary>
        public static bool PlayerDrag(GameObject from, GameObject to)
        {
            if (current == null || from == null || !from.activeInHierarchy || (to != null && !to.activeInHierarchy))
                return false;
            EngineLoop.WithContext(() =>
            {
                var pointer = NextPointer();
                MoveOver(pointer, from);
                Press(pointer, from);
                MoveOver(pointer, to);
                // No drag threshold is checked: a drag handler starts dragging at once, whereas
                // Unity's input module waits until the pointer has moved past the event system's
                // pixel drag threshold.
                if (pointer.pointerDrag != null)
                {
                    Execute<IBeginDragHandler>(pointer.pointerDrag, h => h.OnBeginDrag(pointer));
                    pointer.dragging = true;
                    if (pointer.pointerPress != pointer.pointerDrag)
                    {
                        Execute<IPointerUpHandler>(pointer.pointerPress, h => h.OnPointerUp(pointer));
                        pointer.eligibleForClick = false;
                        pointer.pointerPress = null;
                    }
                    Execute<IDragHandler>(pointer.pointerDrag, h => h.OnDrag(pointer));
                }
                Release(pointer, to);
            });
            return true;
        }

        /// <summary>Clicks the InputField on <paramref name="target"/>, types <paramref name="text"/> into it and presses Enter.</summary>
        public static bool PlayerType(GameObject target, string text)
        {
            var field = target != null ? target.GetComponent<InputField>() : null;
            if (field == null || !PlayerClick(target) || !field.isFocused)
                return false;
            EngineLoop.WithContext(() =>
            {
                foreach (char c in text)
                    field.TypeCharacter(c);
                field.PressEnter();
            });
            return true;
        }

        /// <summary>Clicks the Dropdown on <paramref name="target"/>, then the row of its open list that shows the option at <paramref name="index"/>.</summary>
        public static bool PlayerChoose(GameObject target, int index)
        {
            var dropdown = target != null ? target.GetComponent<Dropdown>() : null;
            if (dropdown == null || !PlayerClick(target))
                return false;
            return PlayerClick(dropdown.ShownItem(index));
        }

        // ---- pointer processing, as StandaloneInputModule does it ----

        private static PointerEventData NextPointer()
        {
            if (s_Pointer == null)
                s_Pointer = new PointerEventData(current);
            s_Pointer.position = (Vector2)Input.mousePosition;
            s_Pointer.button = PointerEventData.InputButton.Left;
            return s_Pointer;
        }

        private static void MoveOver(PointerEventData pointer, GameObject target)
        {
            // The target counts as hit without any raycast, wherever the mouse actually is;
            // Unity's module fills this from RaycastAll at the pointer's screen position.
            pointer.pointerCurrentRaycast = new RaycastResult { gameObject = target };
            s_PointerPosition = pointer.position;
            HandlePointerExitAndEnter(pointer, target);
        }

        private static void Press(PointerEventData pointer, GameObject over)
        {
            pointer.eligibleForClick = true;
            pointer.dragging = false;
            pointer.pressPosition = pointer.position;

            var eventSystem = current;
            if (eventSystem != null && GetEventHandler<ISelectHandler>(over) != eventSystem.currentSelectedGameObject)
                eventSystem.SetSelectedGameObject(null, pointer);

            var newPressed = ExecuteHierarchy<IPointerDownHandler>(over, h => h.OnPointerDown(pointer));
            var newClick = GetEventHandler<IPointerClickHandler>(over);
            if (newPressed == null)
                newPressed = newClick;

            float time = Time.unscaledTime;
            if (newPressed == pointer.lastPress)
            {
                pointer.clickCount = time - pointer.clickTime < 0.3f ? pointer.clickCount + 1 : 1;
                pointer.clickTime = time;
            }
            else
            {
                pointer.clickCount = 1;
            }
            pointer.pointerPress = newPressed;
            pointer.pointerClick = newClick;
            pointer.clickTime = time;
            // No initialize-potential-drag event follows here, unlike Unity's input module, which
            // sends one to this drag handler right after the press.
            pointer.pointerDrag = GetEventHandler<IDragHandler>(over);
        }

        private static void Release(PointerEventData pointer, GameObject over)
        {
            Execute<IPointerUpHandler>(pointer.pointerPress, h => h.OnPointerUp(pointer));
            var clickHandler = GetEventHandler<IPointerClickHandler>(over);
            if (pointer.pointerClick != null && pointer.pointerClick == clickHandler && pointer.eligibleForClick)
                Execute<IPointerClickHandler>(pointer.pointerClick, h => h.OnPointerClick(pointer));
            // Unity's input module sends a drop event up the hierarchy of the object under the
            // pointer before this end-drag; no drop is sent here.
            if (pointer.pointerDrag != null && pointer.dragging)
                Execute<IEndDragHandler>(pointer.pointerDrag, h => h.OnEndDrag(pointer));
            pointer.eligibleForClick = false;
            pointer.pointerPress = null;
            pointer.pointerClick = null;
            pointer.dragging = false;
            pointer.pointerDrag = null;
        }

        private static void HandlePointerExitAndEnter(PointerEventData pointer, GameObject newEnterTarget)
        {
            if (newEnterTarget == null || pointer.pointerEnter == null)
            {
                foreach (var hovered in pointer.hovered.ToArray())
                    Execute<IPointerExitHandler>(hovered, h => h.OnPointerExit(pointer));
                pointer.hovered.Clear();
                if (newEnterTarget == null)
                {
                    pointer.pointerEnter = null;
                    return;
                }
            }
            if (pointer.pointerEnter == newEnterTarget)
                return;

            var commonRoot = FindCommonRoot(pointer.pointerEnter, newEnterTarget);
            if (pointer.pointerEnter != null)
            {
                var t = pointer.pointerEnter.transform;
                while (t != null)
                {
                    if (commonRoot != null && commonRoot.transform == t)
                        break;
                    Execute<IPointerExitHandler>(t.gameObject, h => h.OnPointerExit(pointer));
                    pointer.hovered.Remove(t.gameObject);
                    t = t.parent;
                }
            }

            pointer.pointerEnter = newEnterTarget;
            var e = newEnterTarget.transform;
            while (e != null && e.gameObject != commonRoot)
            {
                Execute<IPointerEnterHandler>(e.gameObject, h => h.OnPointerEnter(pointer));
                pointer.hovered.Add(e.gameObject);
                e = e.parent;
            }
        }

        private static GameObject FindCommonRoot(GameObject g1, GameObject g2)
        {
            if (g1 == null || g2 == null)
                return null;
            for (var t1 = g1.transform; t1 != null; t1 = t1.parent)
                for (var t2 = g2.transform; t2 != null; t2 = t2.parent)
                    if (t1 == t2)
                        return t1.gameObject;
            return null;
        }

        // ---- handler dispatch, as ExecuteEvents does it ----

        private static bool IsLiveAndActive(GameObject go)
        {
            return go != null && go.activeInHierarchy;
        }

        private static bool ShouldSendToComponent(Component component)
        {
            var behaviour = component as Behaviour;
            return behaviour == null || behaviour.isActiveAndEnabled;
        }

        /// <summary>Calls every active handler of type T on the object itself; true when there was one.</summary>
        internal static bool Execute<T>(GameObject target, Action<T> function) where T : class, IEventSystemHandler
        {
            if (target == null)
                return false;
            var handlers = new List<T>();
            foreach (var component in target.GetComponents<Component>())
                if (component is T handler && ShouldSendToComponent(component))
                    handlers.Add(handler);
            foreach (var handler in handlers)
            {
                try
                {
                    function(handler);
                }
                catch (Exception e)
                {
                    // Unity logs a throwing handler with Debug.LogException; here the exception
                    // goes to EngineLoop.Report, and in both the remaining handlers still run.
                    EngineLoop.Report(e);
                }
            }
            return handlers.Count > 0;
        }

        /// <summary>Executes on the object, or else on the nearest parent that handles T; returns the object that did.</summary>
        private static GameObject ExecuteHierarchy<T>(GameObject root, Action<T> function) where T : class, IEventSystemHandler
        {
            for (var t = root != null ? root.transform : null; t != null; t = t.parent)
                if (Execute(t.gameObject, function))
                    return t.gameObject;
            return null;
        }

        private static GameObject GetEventHandler<T>(GameObject root) where T : class, IEventSystemHandler
        {
            for (var t = root != null ? root.transform : null; t != null; t = t.parent)
                foreach (var component in t.gameObject.GetComponents<Component>())
                    if (component is T && ShouldSendToComponent(component))
                        return t.gameObject;
            return null;
        }
    }
}
