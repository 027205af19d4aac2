/*
 * Plays the assigned AudioSource once at Start when PlayOnStart is set, either immediately or
 * after Delay seconds when Delay is positive.
 */
using UnityEngine;

namespace Mivador
{
    public class SimplePlaySound : MonoBehaviour
    {
        public bool PlayOnStart = true;
        public AudioSource Sound;
        public float Delay;

        // Start is called before the first frame update
        protected void Start()
        {
            if (null != Sound && PlayOnStart)
            {
                if (Delay <= 0)
                {
                    Sound.Play();
                }
                else
                {
                    Sound.PlayDelayed(Delay);
                }

            }
        }
    }
}
