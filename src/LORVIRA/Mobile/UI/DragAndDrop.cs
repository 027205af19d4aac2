/*
 * Selectable UI element whose drag target follows the pointer and is offered to an IDropAcceptor
 * on release. If the acceptor takes the drop, the target snaps back at once; otherwise
 * CoResetTarget eases it back to its rest position. The icon fades out during a drag and back in
 * afterwards, and pointer down and up raise the select and deselect events. The icon is found only
 * by SetContent, so no fade happens before SetContent has run.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Events;
using UnityEngine.UI;

namespace LORVIRA.Mobile.UI {
public class DragAndDrop : Selectable, IBeginDragHandler, IDragHandler, IEndDragHandler {
    public event EventHandler OnSelectEvent;
    public event EventHandler OnDeselectEvent;
    public event EventHandler<Vector2> OnDragEvent;

    public IDropAcceptor Handler { get; set; }

    [SerializeField] private RectTransform dragTarget;
    private Image icon;

    /// <summary>
    /// Running ease-back coroutine; ResetTarget stops it so a new drag does not compete with it.
    /// </summary>
    private Coroutine resetRoutine;

    IEnumerator CoResetTarget() {
        if (!dragTarget) yield break;
        float distance;
        do {
            // Each frame moves 10 × deltaTime of the remaining way to zero, about 17% at 60 fps,
            // until the squared distance is at most 0.1; then it snaps to zero.
            var scaledDelta = Time.deltaTime * 10;
            var localPos = Vector3.Lerp(dragTarget.localPosition, Vector3.zero, scaledDelta);
            dragTarget.localPosition = localPos;
            distance = Vector3.SqrMagnitude(localPos);
            yield return null;
        } while (distance > 0.1f);
        dragTarget.localPosition = Vector3.zero;
    }

    private void ResetTarget() {
        if (resetRoutine != null) StopCoroutine(resetRoutine);
        resetRoutine = null;
        dragTarget.localPosition = Vector3.zero;
    }

    public void OnBeginDrag(PointerEventData eventData) {
        ResetTarget();
        if (icon) icon.CrossFadeAlpha(0f, 0.5f, true);
        eventData.Use();
    }

    public void OnDrag(PointerEventData eventData) {
        if (interactable) {
            // The target follows the pointer only while interactable; otherwise the drag is still
            // consumed but nothing moves.
            dragTarget.position = eventData.position;
            OnDragEvent?.Invoke(this, eventData.position);
        }
        eventData.Use();
    }

    public void OnEndDrag(PointerEventData eventData) {
        if (interactable && Handler != null && Handler.AcceptDrop(this, eventData.position)) {
            dragTarget.localPosition = Vector3.zero;
        }
        else {
            resetRoutine = StartCoroutine(CoResetTarget());
        }
        if (icon) icon.CrossFadeAlpha(1f, 0.3f, true);
        eventData.Use();
        // Clears the EventSystem selection so the element does not stay selected after a drag.
        EventSystem.current.SetSelectedGameObject(null);
    }

    public void SetContent(Texture2D content) {
        icon = dragTarget.GetComponent<Image>();
        if (icon) {
            // A null texture leaves the current sprite in place, though the Image is still cached
            // for fading.
            if (content == null) return;
            var pivot = new Rect(0, 0, content.width, content.height);
            // The sprite covers the whole texture, with its pivot at the center.
            icon.sprite = Sprite.Create(content, pivot, Vector2.one * 0.5f);
        }
    }

    public override void OnPointerDown(PointerEventData eventData) {
        base.OnPointerDown(eventData);
        OnSelectEvent?.Invoke(this, null);
    }

    public override void OnPointerUp(PointerEventData eventData) {
        base.OnPointerUp(eventData);
        OnDeselectEvent?.Invoke(this, null);
    }
}
}
