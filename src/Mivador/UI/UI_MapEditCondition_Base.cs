/*
 * Base for win/lose condition editor panels: subclasses override Init to bind controls to
 * Condition, and OnRemoveCondition reports this panel through ActionOnRemove.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

namespace Mivador.UI
{
    public class UI_MapEditCondition_Base : MonoBehaviour
    {
        public Button BtnRemoveCondition;
        public ItemWinLostCondition Condition;
        public Action<UI_MapEditCondition_Base> ActionOnRemove;

        public virtual void Init()
        {
            
        }

        public void OnRemoveCondition()
        {
            ActionOnRemove?.Invoke(this);
        }
    }
}
