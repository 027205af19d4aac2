/*
 * Keeps at most one of two command submenus open. A request first closes both menus and then opens
 * the chosen one, and NONE leaves both closed.
 */
using UnityEngine;
using UnityEngine.UI;

public class UI_BattleUI_PossessCommand : MonoBehaviour
{
    [Header("移动选项菜单")]
    [SerializeField] private GameObject movement_menu;

    [Header("按类多选部队菜单")]
    [SerializeField] private GameObject troop_type_menu;

    public enum PossessCommandMenuType
    {
        NONE,
        MOVEMENT,
        TROOP_TYPE
    }

    public void ToggleMenu(PossessCommandMenuType menuType)
    {
        // Closing first means the other menu never stays open alongside the new one.
        CloseMenu();
        switch (menuType)
        {
            case PossessCommandMenuType.MOVEMENT:
                movement_menu.SetActive(true);
                break;
            case PossessCommandMenuType.TROOP_TYPE:
                troop_type_menu.SetActive(true);
                break;
        }
    }

    public void CloseMenu()
    {
        movement_menu.SetActive(false);
        troop_type_menu.SetActive(false);
    }
}
