// Stand-in for PlayMaker's uGUI actions (HutongGames.PlayMaker.Actions): the action that reads the last pointer event, which the pointer proxies store.
using UnityEngine.EventSystems;

namespace HutongGames.PlayMaker.Actions
{
    public class UiGetLastPointerDataInfo : FsmStateAction
    {
        public static PointerEventData lastPointerEventData;
    }
}
