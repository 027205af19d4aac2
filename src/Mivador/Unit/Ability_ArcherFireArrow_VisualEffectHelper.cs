/*
 * Plays its particle group while the object is active. Enabling starts the particles and a timer
 * that deactivates the object after Duration seconds; disabling stops the particles.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace Mivador.Unit
{
    public class Ability_ArcherFireArrow_VisualEffectHelper : MonoBehaviour
    {
        [HideInInspector]
        public float Duration = 1f;
        public EffectContainer Effects;
        private void OnEnable()
        {
            Effects.ToggleEffect(true);
            StartCoroutine(CoDisable(Duration));
        }
        IEnumerator CoDisable(float duration)
        {
            yield return new WaitForSeconds(duration);
            gameObject.SetActive(false);
        }
        private void OnDisable()
        {
            Effects.ToggleEffect(false);
        }
    }
}
