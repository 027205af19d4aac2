/*
 * A confirm/cancel panel that runs UnityEvents on a button click and then closes itself. Opening
 * activates it and registers OnClickCancel with MapEditEscapeController's current instance under a
 * key built from the instance ID; closing unregisters that same key. The overload taking callbacks
 * sets an optional title and replaces all listeners with wrappers around the given actions before
 * opening.
 */
using System;
using Mivador;
using UnityEngine;
using UnityEngine.UI;

public class UI_Panel_ConfirmCancel : MonoBehaviour
{
    public Text TxtPanelTitle;
    public UnityEngine.Events.UnityEvent ActionOnConfirm;
    public UnityEngine.Events.UnityEvent ActionOnCancel;
    
    public void OnOpenPanel()
    {
        gameObject.SetActive(true);
        MapEditEscapeController.current?.RegisterAction(OnClickCancel, $"PANEL_OPEN_{GetInstanceID()}");
    }

    public void OnClosePanel()
    {
        gameObject.SetActive(false);
        MapEditEscapeController.current?.UnregisterAction($"PANEL_OPEN_{GetInstanceID()}");
    }

    public void OnOpenPanel(Action actionOnConfirm, Action actionOnCancel, string panelTitle = null)
    {
        if (panelTitle != null && TxtPanelTitle != null)
        {
            TxtPanelTitle.text = panelTitle;
        }

        // Any listeners set in the inspector or by an earlier open are removed here; null
        // callbacks are skipped when the event fires.
        ActionOnConfirm ??= new UnityEngine.Events.UnityEvent();
        ActionOnConfirm.RemoveAllListeners();
        ActionOnConfirm.AddListener(() =>
        {
            actionOnConfirm?.Invoke();
        });

        ActionOnCancel ??= new UnityEngine.Events.UnityEvent();
        ActionOnCancel.RemoveAllListeners();
        ActionOnCancel.AddListener(() =>
        {
            actionOnCancel?.Invoke();
        });
        
        OnOpenPanel();
    }
    
    public void OnClickConfirm()
    {
        ActionOnConfirm?.Invoke();
        OnClosePanel();
    }

    public void OnClickCancel()
    {
        ActionOnCancel?.Invoke();
        OnClosePanel();
    }
}
