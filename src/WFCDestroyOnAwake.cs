/*
 * Deactivates and then destroys its own game object as soon as it awakes.
 */
using UnityEngine;

public class WFCDestroyOnAwake : MonoBehaviour
{
    private void Awake()
    {
        gameObject.SetActive(false);
        Destroy(gameObject);
    }
}
