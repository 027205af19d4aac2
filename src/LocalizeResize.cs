/*
 * Forces a LayoutGroup and/or ContentSizeFitter on the same object to rebuild after the language
 * changes by disabling them and re-enabling them one frame later. It runs on every enable and on
 * each language-change message received through MessageCenter, and the Inspector flags decide
 * which of the two components are touched.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
public class LocalizeResize : MonoBehaviour
{
    [SerializeField] bool LayoutResize;
    [SerializeField] bool FitterResize;
    private LayoutGroup layoutgroup;
    private ContentSizeFitter fitter;
    private string rec_language_code = "";

    void Awake()
    {
        Mivador.Share<Mivador.MessageCenter>.shared.Register(this, true);
        if(LayoutResize)
            layoutgroup = GetComponent<LayoutGroup>();
        if(FitterResize)
            fitter = GetComponent<ContentSizeFitter>();
    }

    void OnEnable()
    {
        OnLanguageChange();
    }

    void OnDestroy()
    {
        Mivador.Share<Mivador.MessageCenter>.shared.UnRegister(this, false);
    }

    System.Collections.IEnumerator current_co_resize;

    [Mivador.OnMessage(Mivador.Messages.WM_GAMESETTING_CHANGE_LANGUAGE_SETTINGS)]
    public void OnLanguageChange(object w = null, object l = null)
    {
        // Stops a resize still waiting for its frame so two runs never overlap; the new run starts
        // again from the disabled state.
        if(current_co_resize != null)
            StopCoroutine(current_co_resize);
        current_co_resize = Resize();
        StartCoroutine(current_co_resize);
    }
    System.Collections.IEnumerator Resize()
    {
        if(LayoutResize && layoutgroup != null)
        {
            layoutgroup.enabled = false;
        }
        if(FitterResize && fitter != null)
        {
            fitter.enabled = false;
        }

        yield return null;
        if(LayoutResize && layoutgroup != null)
        {
            layoutgroup.enabled = true;
        }
        if(FitterResize && fitter != null)
        {
            fitter.enabled = true;
        }
    }
}
