/*
 * Keeps a UI Selectable's interactable flag in step with registered conditions, checking them
 * again every 0.3 seconds for as long as the component is alive.
 */
using System;
using System.Linq;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using static UnityEngine.UI.Selectable;

[DisallowMultipleComponent]
[RequireComponent(typeof(Selectable))]

public class SelectableValidator : MonoBehaviour
{
    readonly List<Func<bool>> requirements = new List<Func<bool>>();

    IEnumerator Start()
    {
        var selectable = GetComponent<Selectable>();

        while (true)
        {
            Validate(selectable);
            yield return new WaitForSeconds(0.3f);
        }
    }

    /// <summary>
    /// Null entries are skipped, and with no conditions All returns true, so the control stays
    /// interactable.
    /// </summary>
    void Validate(Selectable selectable) => selectable.interactable = requirements.Where(m => m != null).All(m => m());


    /// <summary>
    /// Duplicates are kept, and each copy is evaluated on every check.
    /// </summary>
    public void Register(Func<bool> func)
    {
        requirements.Add(func);
    }

    

}
