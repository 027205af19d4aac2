/*
 * Moves a given object under the holder when one is set, and always resets its local position to
 * zero.
 */
using UnityEngine;

public class BuildingMsgResponderAssigner : MonoBehaviour
{
    public GameObject MsgResponderHolder;
    public void AssignResponder(GameObject go)
    {
        if (MsgResponderHolder != null)
        {
            go.transform.SetParent(MsgResponderHolder.transform);
        }
        // Without a holder the object keeps its current parent, so zero here means that parent's
        // origin, or the world origin if it has none.
        go.transform.localPosition = Vector3.zero;
    }  
}
