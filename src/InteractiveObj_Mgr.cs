/*
 * Tracks which interactive object lies under the mouse while a troop is selected. When the
 * right-click destination override message arrives, it writes that object's position into the
 * caller's DestinationData and starts SetInteractive for the last selected troop. State passes
 * between frames through lastSelectedTroop and the static last object under the mouse.
 */
using Mivador;
using Mivador.Core;
using Mivador.UI;
using Mivador.Unit;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.EventSystems;
public class InteractiveObj_Mgr : MonoBehaviour
{
    BattleUserSelectInterface _input = new BattleUserSelectMouse();
    DestinationData destinationdata = new DestinationData();
    [Header("鼠标下可互动物体")]
    public static InteractiveObjBaseV2 interactiveObjUnderMouse;
    public static InteractiveObjBaseV2 lastInteractiveObjUnderMouse;

    private Troop lastSelectedTroop = null;
    private List<InteractiveObjBaseV2> interactiveObjs = new List<InteractiveObjBaseV2>();

    void Awake()
    {
        _input.Cam = Camera.main;
        Share<MessageCenter>.shared.Register(this, true);
    }
    private void OnDestroy()
    {
        Share<MessageCenter>.shared.UnRegister(this, false);
    }
    /// <summary>
    /// True exactly when the event system has a selected GameObject.
    /// </summary>
    bool IsPointerOverUIObject()
    {
        if (EventSystem.current.currentSelectedGameObject == null)
        {
            return false;
        }

        return true;
    }
    public InteractiveObjBaseV2 NearestInteractiveObj()
    {
        var inp = _input;
        // Only colliders on the Reveal layer are hit, and the object is looked up on the hit
        // transform or its parents.
        bool isHit = Physics.Raycast(inp.Cam.ScreenPointToRay(Input.mousePosition), out RaycastHit raycastHit, Mathf.Infinity, LayerMask.GetMask("Reveal"));
        if (!isHit)
        {
            return null;
        }
        return raycastHit.transform.GetComponentInParent<InteractiveObjBaseV2>();
    }
    void Update()
    {
        // This block runs for one more frame after deselection, because lastSelectedTroop still
        // holds the troop, so the override and the mark can be cleared then.
        if (Singleton<TroopMgr>.shared.TroopSelected != null || lastSelectedTroop != null)
        {
            interactiveObjUnderMouse = NearestInteractiveObj();
            // A null lastSelectedTroop means a troop was just selected, so the destination is
            // recomputed even if the object under the mouse is unchanged.
            if (interactiveObjUnderMouse != lastInteractiveObjUnderMouse || lastSelectedTroop == null)
            {
                if (interactiveObjUnderMouse != null)
                {
                    destinationdata.Override = true;
                    destinationdata.Destination = interactiveObjUnderMouse.GetComponent<InteractiveObjBaseV2>().transform.position;
                }
                else
                {
                    destinationdata.Override = false;
                    lastInteractiveObjUnderMouse?.gameObject.GetComponent<InteractiveObj_SelectingMark>()?.mark?.SetActive(false);
                }
            }

            if (Singleton<TroopMgr>.shared.TroopSelected == null)
            {
                destinationdata.Override = false;
                lastInteractiveObjUnderMouse?.gameObject.GetComponent<InteractiveObj_SelectingMark>()?.mark?.SetActive(false);
            }
        }

        // Both values are recorded every frame, including while no troop is selected.
        lastInteractiveObjUnderMouse = interactiveObjUnderMouse;
        lastSelectedTroop = Singleton<TroopMgr>.shared.TroopSelected;
    }

    [OnMessage("WM_SYS_RIGHTCLICKING_OVERRIDE_TROOP_DESTINATION")]
    private void OnMivadorMsgCalling(object w, object l)
    {
        (w as DestinationData).Override = destinationdata.Override;
        (w as DestinationData).Destination = destinationdata.Destination;
        // The troop and object passed here are the ones Update stored at the end of its last run.
        StartCoroutine(SetInteractive(lastSelectedTroop, lastInteractiveObjUnderMouse));
    }

    IEnumerator SetInteractive(Troop troopSelected, InteractiveObjBaseV2 interactiveObj)
    {
        // Any existing troop interaction ability is removed before a new interaction is
        // considered.
        var aibt = troopSelected.gameObject.GetComponent<InteractiveAbilityTroopBaseV2>();
        if (aibt != null)
        {
            GameObject.Destroy(aibt);
        }
        if (destinationdata.Override)
        {
            aibt = troopSelected.gameObject.GetComponent<InteractiveAbilityTroopBaseV2>();
            if(aibt != null)
            {
                GameObject.Destroy(aibt);
            }
            var hasMatchingAbility = false;
            // A match needs an ability of type Interactive whose _interactiveObjType equals the
            // object's, for example INTERACTIVE_PUSHROCK on both sides.
            foreach (var tab in troopSelected.ListAbility)
            {
                if(tab.AbilityType == TroopAbilityBase.TroopAbilityTypeEnum.Interactive)
                {
                    if ((tab as Ability_InteractiveObj_Base)._interactiveObjType == interactiveObj._interactiveObjType)
                    {
                        hasMatchingAbility = true;
                    }
                }
            }
            yield return null;
        }
        yield return null;
    }
}
