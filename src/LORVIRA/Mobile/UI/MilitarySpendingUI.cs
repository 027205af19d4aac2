/*
 * Drives a slider as the army's resource meter. Each frame it grows the slider by the army's
 * growth rate and writes the slider value back as the army's resource, while consumption events
 * pull the slider down to the army's new resource, so the two stay mirrored. Its maximum comes
 * from TroopSpawnUI's spending-read event.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using Mivador;
using Mivador.Unit;

namespace LORVIRA.Mobile.UI
{
    [DisallowMultipleComponent]
    [RequireComponent(typeof(Slider))]
    public class MilitarySpendingUI : MonoBehaviour
    {
        private Text count;
        private Slider slider;

        private void Start()
        {
            var spawner = FindObjectOfType<TroopSpawnUI>();
            if (spawner)
            {
                // The maximum only arrives if this subscription happens before TroopSpawnUI
                // finishes loading its configs and raises the event.
                spawner.OnMilitarySpendingRead += SetMaxValue;
            }

            count = GetComponentInChildren<Text>();

            slider = GetComponent<Slider>();
            slider.value = 0f;
            // The label shows only the whole part: 7.9 shows as 7.
            slider.onValueChanged.AddListener(val => { count.text = $"{Mathf.FloorToInt(val)}"; });

            TroopMgr.shared.Army.OnResDecreased += OnResComsumed;
        }

        private void Update()
        {
            if (TroopMgr.shared.Army.ResGrowthRate <= 0f)
            {
                return;
            }

            // Once the slider is full, growth stops, so Resource isn't rewritten every frame.
            if (Mathf.Approximately(slider.value, slider.maxValue))
            {
                return;
            }

            // With rate 2 per second and a 0.5 s frame, this adds 1. Unity's Slider clamps the sum
            // to maxValue, so the value written back is capped there.
            var newVal = TroopMgr.shared.Army.ResGrowthRate * Time.deltaTime;
            slider.value += newVal;
            TroopMgr.shared.Army.Resource = slider.value;
        }

        public void SetMaxValue(int val)
        {
            slider.maxValue = val;
        }

        private void OnResComsumed(float val)
        {
            slider.value = TroopMgr.shared.Army.Resource;
        }
    }

}
