/*
 * Lets a tutorial focus one entry of a drop list. The entry index comes from TargetIndex, or from
 * the focus's ParamW when that parses as an integer.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace Mivador.UI
{

    public class UI_TutorialDropListFocusTarget : UI_TutorialButtonFocusTarget
    {

        public List<UI_TutorialButtonDropListFocusTargetItem> ListItems = new List<UI_TutorialButtonDropListFocusTargetItem>();

        public int TargetIndex = 0;
        public override RectTransform GetTargetRT()
        {
            int index = TargetIndex;
            if (CurrentFocus != null && int.TryParse(CurrentFocus.ParamW, out int w))
            {
                index = w;
            }
            // Entries join ListItems in their own Start. When too few exist yet, the whole control
            // is returned and the focus is re-aimed next frame, repeating until the entry appears;
            // ParamW "2" waits for a third entry.
            if (ListItems != null && ListItems.Count > index)
            {
                return ListItems[index].GetComponent<RectTransform>();
            }
            else
            {
                StartCoroutine(CoUpdateTarget());
                return base.GetTargetRT();
            }
        }


        public IEnumerator CoUpdateTarget()
        {
            yield return null;
            if (CurrentFocus != null)
            {
                CurrentFocus.UpdateFocus(GetTargetRT());
            }
        }
        IEnumerator CoUpdateFocus()
        {
            yield return null;
            if (CurrentFocus != null)
            {
                CurrentFocus.UpdateFocus(GetTargetRT());
            }
        }
    }
}
