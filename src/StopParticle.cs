/*
 * After AfterSeconds, stops every child particle system so existing particles can finish, then
 * destroys the whole object five seconds later.
 */
using UnityEngine;

public class StopParticle : MonoBehaviour
{
    public float AfterSeconds = 5f;
    private System.Collections.IEnumerator Start()
    {
        yield return new WaitForSeconds(AfterSeconds);

        var particleSystems = GetComponentsInChildren<ParticleSystem>();
        if (particleSystems == null)
        {
            yield break;
        }

        foreach (var ps in particleSystems)
        {
            ps.Stop();
        }

        Destroy(gameObject, 5f);
    }
}
