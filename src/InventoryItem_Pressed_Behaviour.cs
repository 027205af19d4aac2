using System.Collections;
using System.Collections.Generic;
using UnityEngine;

using UnityEngine.EventSystems;
using Mivador.UI;


/// <summary>
/// Plays the pressed look, an expand and fade-in like the highlight but tinted yellowish, and
/// watches the left mouse button. Once the button is up, it sends the animator to Selected or
/// Normal according to the item's toggle. In both cases it then gives EventSystem selection to the
/// item the manager holds as selected.
/// </summary>
public class InventoryItem_Pressed_Behaviour : InventoryItem_Base_Behaviour
{
    protected IEnumerator current_transition;

    protected IEnumerator CoTransitionToPressed()
    {
        item.DebugText($"Press Transition Start");
        // Like the other expand transitions, this one resumes from the current highlight alpha
        // instead of starting from zero.
        float time_counter = Mathf.Lerp(0.0f, item.TransitionTime, item.Image_ToggleHighlight.color.a);
        while(time_counter < item.TransitionTime)
        {
            if(item == null)
            {
                yield break;
            }
            var rate = time_counter / item.TransitionTime;

            item.RectItemToggle.sizeDelta = new Vector2(Mathf.Lerp(item.SizeTwitch.x, item.SizeTwitch.y, rate), 0.0f);
            var color = new Color(0.9f, 0.9f, 0.6f, Mathf.Lerp(0.0f, 1.0f, rate));
            item.SetHighlightImageColor(color);

            time_counter += Time.unscaledDeltaTime;
            yield return null;
        }
        if(item == null)
        {
            yield break;
        }
        item.RectItemToggle.sizeDelta = new Vector2(item.SizeTwitch.y, 0.0f);
        var float_color = new Color(0.9f, 0.9f, 0.6f, 1.0f);
        item.SetHighlightImageColor(float_color);
        item.DebugText($"Press Transition Finished");
    }

    override public void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        if(!Init)
        {
            InventoryItemBehaviourInit(animator);
        }
        current_transition = CoTransitionToPressed();
        item.StartCoroutine(current_transition);
    }

    /// <summary>
    /// This runs on every frame the state is active, so the trigger is set on the first frame the
    /// left button is found up.
    /// </summary>
    override public void OnStateUpdate(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        if(!Input.GetMouseButton(0)) // left
        {
            if(!item.ItemToggle.isOn)
            {
                animator.SetTrigger("Normal");
                // When the manager has no selected item, the null-conditional passes null, which
                // clears the EventSystem selection.
                EventSystem.current.SetSelectedGameObject(item.ItemMgr.SelectedInventoryItem?.gameObject);
            }
            else
            {
                animator.SetTrigger("Selected");
                EventSystem.current.SetSelectedGameObject(item.ItemMgr.SelectedInventoryItem?.gameObject);
            }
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
