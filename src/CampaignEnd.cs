/*
 * After WaitTime seconds, reveals Tips if set, waits for a click or key, then clears the save slot
 * and loads MainMenuSceneName.
 */
using System.Collections;
using Mivador;
using UnityEngine;

public class CampaignEnd : MonoBehaviour
{
    public string MainMenuSceneName;
    public float WaitTime = 2f;
    public GameObject Tips;
    IEnumerator Start()
    {
        // WaitForSeconds uses scaled time, so a zero timeScale would stall here forever.
        Time.timeScale = 1;
        yield return new WaitForSeconds(WaitTime);
        if(null != Tips)
        {
            Tips.SetActive(true);
        }
        while (true)
        {
            if(Input.GetMouseButton(0) || Input.GetMouseButton(1) || Input.GetMouseButton(2) || Input.anyKeyDown)
            {
                break;
            }
            yield return null;
        }
        Singleton<GameSaveMgr>.shared.CurrentGameSaveSlot = null;
        GameUtility.LoadScene(MainMenuSceneName);
    }
}
