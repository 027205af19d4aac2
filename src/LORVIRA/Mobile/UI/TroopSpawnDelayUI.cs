/*
 * Acts as a countdown marker for a spawned troop. Over duration seconds it fills a mask image from
 * 0 to 1 while turning to face the main camera, then raises OnTimeUp and destroys itself.
 */
#pragma warning disable 0649

using System.Collections;
using UnityEngine;
using UnityEngine.UI;

namespace LORVIRA.Mobile.UI
{
    public class TroopSpawnDelayUI : MonoBehaviour
    {
        public event System.Action OnTimeUp;

        [SerializeField] private float duration = 1f;
        [SerializeField] private Image mask;

        private IEnumerator Start()
        {
            if (!mask)
            {
                // Without a mask the coroutine ends here, so OnTimeUp never fires and the marker
                // stays.
                yield break;
            }

            mask.fillAmount = 0f;

            // Duration 2 gives 0.5 fill per second, so the mask is full after about 2 s.
            var speed = 1f / duration;

            while (mask.fillAmount < 1f)
            {
                mask.fillAmount += Time.deltaTime * speed;

                if (Camera.main)
                {
                    var rotation = Quaternion.LookRotation(Camera.main.transform.position
                        - transform.position);
                    transform.rotation = rotation;
                }

                yield return null;
            }

            OnTimeUp?.Invoke();
            Destroy(gameObject);
        }
    }
}
