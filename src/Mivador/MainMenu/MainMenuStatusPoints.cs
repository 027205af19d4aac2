/*
 * Shows a value as a row of point objects and fades each point's CanvasGroup in or out when the
 * value changes. Setting PointCount clamps it to the number of points, cancels running fades, and
 * starts a sequence that launches one fade per point every fadeInterval seconds. The sequence runs
 * from the first point upward when the value grows and from the last point downward when it
 * shrinks. It skips points without a CanvasGroup and points already at their target alpha.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace Mivador.MainMenu
{
    public class MainMenuStatusPoints : MonoBehaviour
    {
        public List<GameObject> ListPoints = new List<GameObject>();

        protected int _pointCount;
        protected int _displayedCount;
        protected float fadeDuration = 0.25f;
        protected float fadeInterval = 0.1f;

        private void Awake()
        {
            // All listed points are assumed visible at start, so the initial count equals the list
            // size.
            _pointCount = ListPoints.Count;
            _displayedCount = _pointCount;
        }

        /// <summary>
        /// 点值
        /// </summary>
        public int PointCount 
        {
            get => _pointCount;
            set
            {
                // The comparison uses the unclamped value. With 5 points and a count of 5, setting
                // 9 still clamps to 5 and restarts a sequence that finds nothing to change.
                if (this._pointCount == value)
                {
                    return;
                }
                int oldValue = this._pointCount;
                _pointCount = Mathf.Clamp(value, 0, ListPoints.Count);
                // StopAllCoroutines also halts the per-point fades, which can leave a point at
                // partial alpha. The new sequence resumes it because only alphas of exactly 0 or 1
                // are skipped.
                StopAllCoroutines();
                StartCoroutine(CoPointCountChanged(oldValue, _pointCount));
            }
        }

        private IEnumerator CoPointCountChanged(int preCount, int curCount)
        {
            // A growing count is walked upward so new points appear left to right. A shrinking
            // count is walked downward in the else branch so points vanish from the end.
            if (preCount < curCount)
            {
                for (int i = 0; i < ListPoints.Count; ++i)
                {
                    var cg = ListPoints[i].GetComponent<CanvasGroup>();
                    if (null == cg)
                    {
                        continue;
                    }
                    if (i < curCount) // 新出现的
                    {
                        if (Mathf.Approximately(cg.alpha, 1))
                        {
                            continue;
                        }
                    }
                    else  // 消失的
                    {
                        if (Mathf.Approximately(cg.alpha, 0))
                        {
                            continue;
                        }
                    }

                    this.StartCoroutine(CoSetVisible(ListPoints[i], i < curCount));

                    yield return new WaitForSeconds(fadeInterval);
                }
            }
            else
            {
                for (int i = ListPoints.Count - 1; i >= 0; --i)
                {
                    var cg = ListPoints[i].GetComponent<CanvasGroup>();
                    if (null == cg)
                    {
                        continue;
                    }
                    if (i < curCount) // 新出现的
                    {
                        if (Mathf.Approximately(cg.alpha, 1))
                        {
                            continue;
                        }
                    }
                    else  // 消失的
                    {
                        if (Mathf.Approximately(cg.alpha, 0))
                        {
                            continue;
                        }
                    }

                    this.StartCoroutine(CoSetVisible(ListPoints[i], i < curCount));

                    yield return new WaitForSeconds(fadeInterval);
                }
            }
        }

        private IEnumerator CoSetVisible(GameObject go, bool visible)
        {
            var cg = go.GetComponent<CanvasGroup>();
            if (null == cg)
            {
                yield break;
            }

            float oldAlpha = cg.alpha;
            float targetValue = visible ? 1 : 0;

            // An alpha within 0.01 of the target is snapped rather than faded, which also avoids a
            // near-zero duration below.
            if (Mathf.Abs(oldAlpha - targetValue) < 0.01f)
            {
                cg.alpha = targetValue;
                yield break;
            }

            // Duration scales with the remaining distance. Fading from 0.4 to 1 takes 0.6 × 0.25 =
            // 0.15 s, so a half-faded point finishes in proportion.
            float duration = Mathf.Abs(targetValue - oldAlpha) * this.fadeDuration;
            float timer = 0;
            while (timer < duration)
            {
                cg.alpha = Mathf.Lerp(oldAlpha, targetValue, timer / duration);
                timer += Time.deltaTime;

                yield return null;
            }

            cg.alpha = targetValue;
        }
    }
}
