/*
 * On entering the normal state, this behaviour waits until the item's toggle is off. It then
 * shrinks the toggle from the expanded width to the collapsed width and fades the highlight out
 * over TransitionTime, finishing on exact values. OnStateExit stops the coroutine, so leaving the
 * state before the toggle turns off cancels the transition.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Mivador.UI;


public class InventoryItem_Normal_Behaviour : InventoryItem_Base_Behaviour
{
    protected IEnumerator current_transition;

    protected IEnumerator CoTransitionToNormal()
    {
        item.DebugText($"Enter Normal but need to wait toggle off to start transition.");
        // The shrink is held back for as long as the toggle is still on.
        while(true)
        {
            if(item == null)
            {
                yield break;
            }
            if(!item.ItemToggle.isOn)
            {
                break;
            }
            yield return null;
        }
        
        item.DebugText($"Normal Transition Start");
        // The start time uses the inverse of the alpha, since this fade runs from 1 to 0; for
        // example, alpha 0.25 gives 0.75 × TransitionTime, so only the last quarter is played.
        float time_counter = Mathf.Lerp(0.0f, item.TransitionTime, 1.0f - item.Image_ToggleHighlight.color.a);
        while(time_counter < item.TransitionTime)
        {
            if(item == null)
            {
                yield break;
            }
            var rate = time_counter / item.TransitionTime;

            // Width and alpha run in the reverse direction of the highlight and selected
            // transitions.
            item.RectItemToggle.sizeDelta = new Vector2(Mathf.Lerp(item.SizeTwitch.y, item.SizeTwitch.x, rate), 0.0f);
            var color = new Color(1, 1, 1, Mathf.Lerp(1.0f, 0.0f, rate));
            item.SetHighlightImageColor(color);

            time_counter += Time.unscaledDeltaTime;
            yield return null;
        }
        if(item == null)
        {
            yield break;
        }
        item.RectItemToggle.sizeDelta = new Vector2(item.SizeTwitch.x, 0.0f);
        var float_color = new Color(1, 1, 1, 0);
        item.SetHighlightImageColor(float_color);
        item.DebugText($"Normal Transition Finished.");
    }

    override public void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        if(!Init)
        {
            InventoryItemBehaviourInit(animator);
        }
        current_transition = CoTransitionToNormal();
        item.StartCoroutine(current_transition);
    }

    override public void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        if(item != null && current_transition != null)
        {
            item.StopCoroutine(current_transition);
        }
    }
}
