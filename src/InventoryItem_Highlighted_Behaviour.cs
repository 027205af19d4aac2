/*
 * On entering the highlighted state, the item widens and its white highlight fades in over
 * TransitionTime. The highlight then pulses from opaque to clear and back, each half lasting
 * HighlightLoopTime, with no end. Only OnStateExit ends this loop, by stopping the coroutine that
 * OnStateEnter started on the item.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Mivador.UI;


public class InventoryItem_Highlighted_Behaviour : InventoryItem_Base_Behaviour
{
    protected IEnumerator current_transition;

    protected IEnumerator CoTransitionToHighlight()
    {
        item.DebugText($"Normal Transition Start");
        // The start time comes from the current highlight alpha, so an interrupted transition
        // resumes instead of restarting; with alpha 0.5 and TransitionTime 0.2 it starts at 0.1
        // and runs the remaining 0.1 seconds.
        float time_counter = Mathf.Lerp(0.0f, item.TransitionTime, item.Image_ToggleHighlight.color.a);
        while(time_counter < item.TransitionTime)
        {
            // A destroyed item compares equal to null in Unity, so the coroutine ends instead of
            // touching it.
            if(item == null)
            {
                yield break;
            }
            var rate = time_counter / item.TransitionTime;

            item.RectItemToggle.sizeDelta = new Vector2(Mathf.Lerp(item.SizeTwitch.x, item.SizeTwitch.y, rate), 0.0f);
            var color = new Color(1, 1, 1, Mathf.Lerp(0.0f, 1.0f, rate));
            item.SetHighlightImageColor(color);

            // Unscaled time keeps the animation running while Time.timeScale is 0.
            time_counter += Time.unscaledDeltaTime;
            yield return null;
        }
        if(item == null)
        {
            yield break;
        }
        // Snaps to the exact end values, because the last frame usually stops short of rate 1.
        item.RectItemToggle.sizeDelta = new Vector2(item.SizeTwitch.y, 0.0f);
        var float_color = new Color(1, 1, 1, 1);
        item.SetHighlightImageColor(float_color);

        item.DebugText($"Highlight Loop start");
        while(true)
        {
            time_counter = 0.0f;
            while(time_counter < item.HighlightLoopTime)
            {
                if(item == null)
                {
                    yield break;
                }
                var color = new Color(1, 1, 1, Mathf.Lerp(1.0f, 0.0f, time_counter / item.HighlightLoopTime));
                item.SetHighlightImageColor(color);

                time_counter += Time.unscaledDeltaTime;
                yield return null;
            }
            time_counter = 0.0f;
            while(time_counter < item.HighlightLoopTime)
            {
                if(item == null)
                {
                    yield break;
                }
                var color = new Color(1, 1, 1, Mathf.Lerp(0.0f, 1.0f, time_counter / item.HighlightLoopTime));
                item.SetHighlightImageColor(color);

                time_counter += Time.unscaledDeltaTime;
                yield return null;
            }
        }
    }
    
    override public void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        if(!Init)
        {
            InventoryItemBehaviourInit(animator);
        }
        current_transition = CoTransitionToHighlight();
        item.StartCoroutine(current_transition);
    }

    override public void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        // Without this stop the endless pulse would keep changing the highlight after the animator
        // has left the state.
        if(item != null && current_transition != null)
        {
            item.StopCoroutine(current_transition);
        }
    }
    
}
