/*
 * Copies wind from a FlagWindController, found through a GameObject named WindController, into
 * this object's Cloth at a fixed interval. A coroutine started in Awake refreshes both
 * accelerations every delay seconds. It ends as soon as either component is missing, and OnDestroy
 * also stops it.
 */
using UnityEngine;

public class ClothController : MonoBehaviour
{
    private Cloth cloth;
    private FlagWindController windController;
    [Header("风力更新频率")] public float delay = 0.1f;
    private Coroutine updater;

    void Awake()
    {
        cloth = GetComponent<Cloth>();
        windController = GameObject.Find("WindController")?.GetComponent<FlagWindController>();
        updater = StartCoroutine(UpdateAccelerations());
    }

    void Update()
    {
    }

    void OnDestroy()
    {
        if (updater != null) StopCoroutine(updater);
    }

    private System.Collections.IEnumerator UpdateAccelerations()
    {
        while (windController != null && cloth != null)
        {
            // Rotating by the inverse of this object's rotation expresses the shared wind vector
            // relative to the object's own axes.
            cloth.externalAcceleration = Quaternion.Inverse(transform.rotation) * windController.externalAcceleration;
            cloth.randomAcceleration = Quaternion.Inverse(transform.rotation) * windController.randomAcceleration;
            
            yield return new WaitForSeconds(delay);
        }
    }
}
