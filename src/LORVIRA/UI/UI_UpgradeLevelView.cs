/*
 * Builds and drives a row of upgrade level bars. Setup makes sure there are at least maxLevel
 * bars, lights the first current ones and hides any extras; the other methods act on one bar by
 * index and ignore out-of-range indices.
 */
using System.Collections.Generic;
using UnityEngine;

namespace LORVIRA.UI
{
    [DisallowMultipleComponent]
    [RequireComponent(typeof(RectTransform))]
    public class UI_UpgradeLevelView : MonoBehaviour
    {
        [SerializeField] private bool showForMaxLevel_1;
        [SerializeField] private GameObject levelPrefab;

        private readonly List<IUpgradeLevelBar> bars = new List<IUpgradeLevelBar>();

        public void Setup(int current, int maxLevel)
        {
            // Hides the bars found by the previous Setup; on a first call the list is empty, so
            // nothing is hidden.
            if(maxLevel <= 1 && !showForMaxLevel_1)
            {
                Hide();
                return;
            }

            bars.Clear();
            bars.AddRange(GetComponentsInChildren<IUpgradeLevelBar>(true));

            // New instances are added as last children, after any bars already present.
            for (var i = bars.Count; i < maxLevel; i++)
            {
                var prefab = Instantiate(levelPrefab, transform);
                bars.Add(prefab.GetComponent<IUpgradeLevelBar>());
            }

            // Reversed so that index 0 is the last bar in hierarchy order. Children A and B with
            // maxLevel 4 get C and D added; the list becomes D, C, B, A, and current 1 lights only
            // D.
            bars.Reverse();

            for (var i = 0; i < maxLevel; i++)
            {
                bars[i].Show(true);
                bars[i].Highlight(i < current);
            }

            for (var i = maxLevel; i < bars.Count; i++)
            {
                bars[i].Show(false);
            }
        }

        /// <summary>
        /// Lights the bar without blinking.
        /// </summary>
        public void Show(int level)
        {
            if (level >= 0 && level < bars.Count)
            {
                bars[level].Highlight(true);
            }
        }

        /// <summary>
        /// Starts or stops the bar's blinking.
        /// </summary>
        public void Highlight(bool enable, int level)
        {
            if (level >= 0 && level < bars.Count)
            {
                bars[level].Blink(enable);
            }
        }

        public void Flash(int level)
        {
            if (level >= 0 && level < bars.Count)
            {
                bars[level].Flash();
            }
        }

        public void Hide()
        {
            foreach (var bar in bars)
            {
                bar.Show(false);
            }
        }
    }
}
