/*
 * One portrait slot. Loaded records that a character is assigned, separately from whether the
 * container is visible. SetDialog applies the content's show or hide movement, then opens the
 * owner's text box with the character's name. Hiding the slot or changing its active state closes
 * the shared text box.
 */
using Mivador.Campaign;
using System;
using UnityEngine;
using UnityEngine.UI;

namespace Mivador.UI;
public class UI_AVGPortraitItem : MonoBehaviour
{
    public GameObject GOContainer;

    public Image ImgContainer;

    public Image ImgMaskInactive;

    [NonSerialized]
    public AVGDialogCharacter Character;

    public UI_AVGPortrait PortraitRoot;

    public bool Loaded;
    private void Awake()
    {
        if (GOContainer == null)
        {
            GOContainer = base.gameObject;
        }
        // Slots start hidden, which also switches off the owner's text box.
        HidePortrait();
    }

    public void LoadPortrait(AVGDialogCharacter character)
    {
        Character = character;
        if (Character != null)
        {
            ImgContainer.sprite = MivadorTextureUtility.SpriteFromTexture2D(Character.GetCharacterProtrait());
        }
        Loaded = true;
    }

    public void UnloadPortrait()
    {
        HidePortrait();
        Character = null;
        ImgContainer.sprite = null;
        Loaded = false;
    }

    public void ShowPortrait()
    {
        GOContainer.SetActive(value: true);
    }

    public void HidePortrait()
    {
        PortraitRoot.SetTextActive(active: false);
        GOContainer.SetActive(value: false);
    }

    public void SetPortraitActive(bool active)
    {
        PortraitRoot.SetTextActive(active: false);
        // The inactive mask is shown when active is false, dimming the portrait.
        ImgMaskInactive.gameObject.SetActive(!active);
    }

    public void SetDialog(AVGDialogContent content)
    {
        if (content.Movement == AVGDialogContent.EnumCharacterMovement.Show)
        {
            ShowPortrait();
        }
        if (content.Movement == AVGDialogContent.EnumCharacterMovement.Hide)
        {
            HidePortrait();
        }
        PortraitRoot.SetTextActive(active: true);
        // Reads Character, so the slot must be loaded.
        PortraitRoot.SetDialog(content, Character.CharacterName);
    }
}
