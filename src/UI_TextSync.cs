/*
 * Copies TextTarget's text into every non-null Text in ListTextSync during LateUpdate, so changes
 * made in Update that frame are included. TextTarget falls back to this object's own Text.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class UI_TextSync : MonoBehaviour
{
    [SerializeField] Text TextTarget;
    [SerializeField] List<Text> ListTextSync;

    void Start()
    {
        if(TextTarget == null)
        {
            TextTarget = GetComponent<Text>();
        }
    }

    void LateUpdate()
    {
        foreach(var text in ListTextSync)
        {
            if(text != null)
            {
                text.text = TextTarget.text;
            }
        }
    }
}
