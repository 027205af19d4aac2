/*
 * Destroys its GameObject after a random delay, drawn once at Start from the
 * AutoDestroyAfterSeconds range, with x as the minimum and y as the maximum.
 */
using Mivador;
using UnityEngine;

public class AutoDestroy : MonoBehaviour
{
    public Vector2 AutoDestroyAfterSeconds = new Vector2(3f, 5f);
    void Start()
    {
        StartCoroutine(CoDestroy());

    }

    System.Collections.IEnumerator CoDestroy()
    {
        yield return new WaitForSeconds(UnityEngine.Random.Range(AutoDestroyAfterSeconds.x, AutoDestroyAfterSeconds.y));
        GameObject.Destroy(this.gameObject);
    }
}
