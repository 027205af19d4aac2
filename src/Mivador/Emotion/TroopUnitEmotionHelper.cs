/*
 * Shows one emotion object at a time and destroys it when a linear ease of the given duration
 * finishes. Showing a new emotion first destroys the previous one. Destroying this component
 * destroys the current one.
 */
using UnityEngine;
using Mivador.Unit;
using LORVIRA;

namespace Mivador.Emotion
{
    public class TroopUnitEmotionHelper : MonoBehaviour
    {
        LORVIRAEase _ease = new LORVIRAEase();
        GameObject _lastEmotion;

        public TroopUnit TU;

        void Awake()
        {
            // The handler is added once in Awake, so each ease that finishes destroys whatever
            // emotion is current at that moment.
            _ease.OnFinish += () => DestroyLastEmotion();
        }

        void DestroyLastEmotion()
        {
            if (_lastEmotion != null)
                Destroy(_lastEmotion);
            _lastEmotion = null;
        }

        public void ShowEmotion(GameObject go, float duration)
        {
            if (go == null)
                return;

            DestroyLastEmotion();

            // The running ease is cancelled so the previous timer cannot end the new emotion
            // early.
            _ease.Cancel();

            // This helper now owns go and destroys it when the ease finishes, when another emotion
            // is shown, or when the helper is destroyed.
            _lastEmotion = go;

            _ease.StartEasing(duration, LORVIRAEase.EaseType.linear, null);
        }

        void OnDestroy()
        {
            DestroyLastEmotion();
            _ease.Cancel();
        }
    }
}
