/*
 * Holds a set of particle systems and starts or stops them all together: true plays each one,
 * false stops each one.
 */
using UnityEngine;

namespace Mivador.Unit
{
    public class EffectContainer : MonoBehaviour
    {
        public ParticleSystem[] Particles;

        public void ToggleEffect(bool target_status)
        {
            for (int i = 0; i < Particles.Length; i++)
            {
                if (target_status)
                {
                    Particles[i].Play();
                }
                else
                {
                    Particles[i].Stop();
                }
            }
        }
    }
}
