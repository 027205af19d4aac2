/*
 * Keeps a pool of portrait slots and maps each character ID to the slot showing that character.
 * AddPortrait grows the pool to one more slot than there are cached characters, loads the
 * character into a free slot and caches it. RemovePortrait and ClearPortrait unload slots and drop
 * their entries. Dialog text and text-box visibility are passed on to AVGText.
 */
using Mivador.Campaign;
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Mivador.UI;
public class UI_AVGPortrait : MonoBehaviour
{
    public GameObject PrefabPortrait;

    public GameObject GORoot;

    public RectTransform PortraitContainer;

    public List<UI_AVGPortraitItem> ListPortraits;

    public Dictionary<string, UI_AVGPortraitItem> DictCache = new Dictionary<string, UI_AVGPortraitItem>();

    public UI_AVGTextarea AVGText;
    private void Awake()
    {
        if (GORoot == null)
        {
            GORoot = base.gameObject;
        }
        if (PortraitContainer == null)
        {
            PortraitContainer = GetComponent<RectTransform>();
        }
        // Replaces any serialized dictionary, so the cache always starts empty.
        DictCache = new Dictionary<string, UI_AVGPortraitItem>();
    }

    public void AddPortrait(AVGDialogCharacter character)
    {
        if (character == null)
        {
            return;
        }
        // Example: with 2 cached characters and 2 slots, one slot is created. The pool never
        // shrinks.
        while (ListPortraits.Count < DictCache.Count + 1)
        {
            GameObject portraitObject = UnityEngine.Object.Instantiate(PrefabPortrait, PortraitContainer);
            UI_AVGPortraitItem item = portraitObject.GetComponentInChildren<UI_AVGPortraitItem>();
            portraitObject.GetComponent<RectTransform>().anchoredPosition = Vector2.zero;
            ListPortraits.Add(item);
            item.PortraitRoot = this;
            portraitObject.SetActive(value: true);
        }
        UI_AVGPortraitItem current = null;
        // Takes the last unloaded slot in list order.
        foreach (UI_AVGPortraitItem portrait in ListPortraits)
        {
            if (!portrait.Loaded)
            {
                current = portrait;
            }
        }
        current.LoadPortrait(character);
        // Each ID may be cached once; adding an ID already present makes Dictionary.Add throw
        // after the slot has loaded.
        DictCache.Add(character.CharacterID, current);
    }

    public void RemovePortrait(AVGDialogCharacter character)
    {
        if (DictCache.TryGetValue(character.CharacterID, out var item))
        {
            item.UnloadPortrait();
            DictCache.Remove(character.CharacterID);
        }
    }

    public void ClearPortrait()
    {
        foreach (UI_AVGPortraitItem item in DictCache.Values)
        {
            item.UnloadPortrait();
        }
        DictCache.Clear();
    }

    public void SetTextActive(bool active)
    {
        AVGText.SetTextActive(active);
    }

    public UI_AVGPortraitItem GetPortrait(string cid)
    {
        if (DictCache.TryGetValue(cid, out var item))
        {
            return item;
        }
        return null;
    }

    public void SetDialog(AVGDialogContent content, string character)
    {
        AVGText.SetDialog(content, character);
    }
}
