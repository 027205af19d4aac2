/*
 * On Awake sets the GameObject's active state to the opposite of the active flag when symbol is
 * one of the two recognised strings; any other symbol leaves it unchanged.
 */
using UnityEngine;

public class EnableByDefineSymbols : MonoBehaviour
{
    [SerializeField]
    private string symbol = "STEAM_1202";
    [SerializeField] private bool active = false;

    private void Awake()
    {
        switch (symbol)
        {
            case "STEAM_1202":
                Activate(!active);
                break;
            case "SANDBOX_CUSTOM_AI":
                Activate(!active);
                break;
        }
    }

    private void Activate(bool active)
    {
        gameObject.SetActive(active);
    }
}
