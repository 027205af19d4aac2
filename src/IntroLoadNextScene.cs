/*
 * Resets the time scale to normal, waits DelaySeconds, then loads the named scene; LoadNextScene
 * does nothing.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class IntroLoadNextScene : MonoBehaviour
{
    public float DelaySeconds = 5f;
    public string NextSceneName = "";
    // Start is called before the first frame update
    public IEnumerator Start()
    {

        // WaitForSeconds uses scaled time, so a time scale left at zero would stall the wait
        // forever.
        Time.timeScale = 1f;
        yield return new WaitForSeconds(DelaySeconds);
        GameUtility.LoadScene(NextSceneName);
    }

    public void LoadNextScene()
    {
    }
}
