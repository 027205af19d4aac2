/*
 * On entering the disabled state, the item snaps to its collapsed width with a transparent
 * highlight and a grey, partly transparent normal tint. It does all of this in one step, because
 * the coroutine ends on its first step and so needs no stopping on exit.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Mivador.UI;

public class InventoryItem_Disable_Behaviour : InventoryItem_Base_Behaviour
{
    protected IEnumerator current_transition;

    protected IEnumerator CoTransitionToDisable()
    {
        // Across these state behaviours, SizeTwitch.x is the collapsed toggle width and
        // SizeTwitch.y the expanded one.
        item.RectItemToggle.sizeDelta = new Vector2(item.SizeTwitch.x, 0.0f);

        var color = new Color(1, 1, 1, 0);
        item.SetHighlightImageColor(color);

        var normal_color = new Color(0.5f, 0.5f, 0.5f, 0.75f);
        item.SetNormalImageColor(normal_color);

        item.DebugText($"Normal Transition Finished.");
        yield break;
    }

    override public void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        if(!Init)
        {
            InventoryItemBehaviourInit(animator);
        }

        current_transition = CoTransitionToDisable();
        item.StartCoroutine(current_transition);
    }

}
