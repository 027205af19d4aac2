/*
 * At start, hides this object in Mercenary game mode and shows it in any other mode; with
 * CheckGameMode off it is always hidden.
 */
using UnityEngine;
using Mivador;

public class Temp_GFusionAutoHideUI : MonoBehaviour
{

    public bool CheckGameMode = true;

    void Start()
    {
        if (CheckGameMode)
        {
            if (Singleton<GameSaveMgr>.shared.CurrentGameMode == GameSaveMgr.GameMode.Mercenary)
            {
                gameObject.SetActive(false);
            }
            else
            {
                gameObject.SetActive(true);
            }
        }
        else
        {
            gameObject.SetActive(false);
        }

    }
}
