/*
 * Destroys its GameObject on the first Update where its ParticleSystem is not playing, including a
 * system that never started.
 */
using UnityEngine;

public class KillParticleIfEnd : MonoBehaviour
{
    private ParticleSystem parSys;

    void Start()
    {
        parSys = GetComponent<ParticleSystem>();
    }
    void Update()
    {
        if(!parSys.isPlaying)
        {
            Destroy(gameObject);
        }
    }
}
