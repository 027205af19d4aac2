using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using Mivador.UI;

/// <summary>
/// Expands the item and fades in a white highlight for the selected state, but only while the
/// item's toggle is on. Both on entering the state and on every update, a toggle that is off sends
/// the animator to Normal and gives EventSystem selection back to the manager's selected item.
/// OnStateExit stops the running transition.
/// </summary>
public class InventoryItem_Selected_Behaviour : InventoryItem_Base_Behaviour
{
    protected IEnumerator current_transition;

    protected IEnumerator CoTransitionToSelected()
    {
        item.DebugText($"Selected Transition Start");
        // The start time comes from the current highlight alpha; for example, alpha 1 skips the
        // loop and goes straight to the final values.
        float time_counter = Mathf.Lerp(0.0f, item.TransitionTime, item.Image_ToggleHighlight.color.a);
        while(time_counter < item.TransitionTime)
        {
            if(item == null)
            {
                yield break;
            }
            var rate = time_counter / item.TransitionTime;

            item.RectItemToggle.sizeDelta = new Vector2(Mathf.Lerp(item.SizeTwitch.x, item.SizeTwitch.y, rate), 0.0f);
            var color = new Color(1, 1, 1, Mathf.Lerp(0.0f, 1.0f, rate));
            item.SetHighlightImageColor(color);

            time_counter += Time.unscaledDeltaTime;
            yield return null;
        }
        if(item == null)
        {
            yield break;
        }
        item.RectItemToggle.sizeDelta = new Vector2(item.SizeTwitch.y, 0.0f);
        var float_color = new Color(1, 1, 1, 1.0f);
        item.SetHighlightImageColor(float_color);
        item.DebugText($"Selected Transition Finished");
    }

    override public void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        if(!Init)
        {
            InventoryItemBehaviourInit(animator);
        }
        // When the toggle is already off, no coroutine is started here, so current_transition
        // still holds the one from an earlier entry.
        if(!item.ItemToggle.isOn)
        {
            animator.SetTrigger("Normal");
            EventSystem.current.SetSelectedGameObject(item.ItemMgr.SelectedInventoryItem?.gameObject);
            return;
        }
        current_transition = CoTransitionToSelected();
        item.StartCoroutine(current_transition);
    }

    override public void OnStateUpdate(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        // This check repeats each frame, so turning the toggle off while in this state leaves it
        // on the next update.
        if(!item.ItemToggle.isOn)
        {
            animator.SetTrigger("Normal");
            EventSystem.current.SetSelectedGameObject(item.ItemMgr.SelectedInventoryItem?.gameObject);
            return;
        }
    }

    override public void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        if(item != null && current_transition != null)
        {
            item.StopCoroutine(current_transition);
        }
    }
}
