/*
 * Jitters local position while shaking is on, then returns it to where it started.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ShakeRock : MonoBehaviour
{
    private Vector3 startPosition = Vector3.zero;
    public bool isShaking;

    public void Awake()
    {
        isShaking = false;
    }
    // Start is called before the first frame update
    void Start()
    {
        
    }

    /// <summary>
    /// Records the resting position and restarts the only coroutine this component runs.
    /// </summary>
    public void StartShake()
    {
        isShaking = true;
        startPosition = transform.localPosition;
        StopAllCoroutines();
        StartCoroutine(Shaking());
    }

    /// <summary>
    /// Stopping the coroutine skips its own reset, so the position is restored here.
    /// </summary>
    public void StopShake()
    {
        isShaking = false;
        StopAllCoroutines();
        transform.localPosition = startPosition;
    }

    public IEnumerator Shaking()
    {
        float i = 0;
        while (isShaking)
        {
            // Offsets stay within ±0.02 on x and z and ±0.01 on y, with a different frequency on
            // each axis.
            transform.localPosition = new Vector3(Mathf.Sin(i * 50) * 0.02f, Mathf.Sin(i * 40) * 0.01f, Mathf.Sin(i * 60) * 0.02f)+ startPosition;
            i += Time.deltaTime;
            yield return new WaitForEndOfFrame();
        }
        transform.localPosition = startPosition;
        yield return null;
    }
}
