/*
 * Puts the parent TroopUnit into a timed chaos state. A coroutine attaches an optional effect to
 * each skinned mesh, sets Chaos and stops battle. It then walks the unit to random nearby points
 * until the duration ends, and finally restores battle and navigation. StartChaos cancels any
 * running chaos first, so only one coroutine is ever active. StopChaos ends chaos early without
 * restoring battle or destination.
 */
using UnityEngine;
using System.Collections.Generic;

namespace Mivador.Unit
{
    public class TroopUnitChaos : MonoBehaviour
    {
        private List<GameObject> m_listVisualEffect = new List<GameObject>();

        /// <summary>
        /// Cleared when chaos ends normally or through StopLastChaosCoroutine. It is not cleared
        /// when the unit dies mid-chaos.
        /// </summary>
        private Coroutine m_lastCoroutine;

        TroopUnit m_selfTu;

        /// <summary>
        /// Effects from a cancelled run stay until the new coroutine clears them on its first step.
        /// A dead unit only has Chaos cleared, and nothing starts.
        /// </summary>
        public void StartChaos(float duration, GameObject visualEffectPrefab = null)
        {
            StopLastChaosCoroutine();

            if (null != m_selfTu)
            {
                if (!m_selfTu.IsUnitAlive)
                {
                    m_selfTu.Chaos = false;
                    return;
                }
            }

            m_lastCoroutine = StartCoroutine(CoChaos(duration, visualEffectPrefab));
        }

        /// <summary>
        /// Unlike a normal end, this restarts neither battle nor navigation. Chaos is cleared only
        /// for a living unit.
        /// </summary>
        public void StopChaos()
        {
            StopLastChaosCoroutine();

            if (null != m_selfTu)
            {
                if (m_selfTu.IsUnitAlive)
                {
                    m_selfTu.Chaos = false;
                }
            }
            StopVisualEffect();
        }

        public void StopVisualEffect()
        {
            foreach (var obj in m_listVisualEffect)
            {
                if (null == obj)
                    continue;

                var ps = obj.GetComponentsInChildren<ParticleSystem>();
                if (ps != null)
                {
                    foreach (var p in ps)
                    {
                        p.Stop();
                    }
                }

                // The 5-second delay lets particles already emitted finish after emission stops.
                Destroy(obj, 5);
            }
            m_listVisualEffect.Clear();
        }

        private void Awake()
        {
            m_selfTu = gameObject.GetComponentInParent<TroopUnit>();
        }

        private void StopLastChaosCoroutine()
        {
            if (null != m_lastCoroutine)
            {
                StopCoroutine(m_lastCoroutine);
                m_lastCoroutine = null;
            }
        }

        private System.Collections.IEnumerator CoChaos(float duration, GameObject visualEffectPrefab)
        {
            // The start time is read before the TroopUnit check, so the duration counts from the
            // coroutine's first step.
            float startTime = Time.time;

            if (null == m_selfTu)
            {
                yield break;
            }

            StopVisualEffect();
            if (visualEffectPrefab != null)
            {
                var stats = gameObject.GetComponentsInChildren<SkinnedMeshRenderer>();
                if (stats != null)
                {
                    foreach (var s in stats)
                    {
                        var obj = GameObject.Instantiate(visualEffectPrefab);

                        var stopParticle = obj.GetComponent<StopParticle>();
                        if (null != stopParticle)
                            Destroy(stopParticle);

                        var ps = obj.GetComponentsInChildren<ParticleSystem>();
                        obj.transform.SetParent(s.transform);
                        foreach (var p in ps)
                        {
                            if (p.gameObject.name != "KeepShape")
                            {
                                var shape = p.shape;
                                shape.shapeType = ParticleSystemShapeType.SkinnedMeshRenderer;
                                shape.skinnedMeshRenderer = s;
                            }
                        }
                        m_listVisualEffect.Add(obj);
                    }
                }
            }

            m_selfTu.Chaos = true;

            // 混乱时候停止战斗.
            if (m_selfTu.InChargeOfThisView)
            {
                m_selfTu.BattleMgr.StopBattle(false);
            }

            // Time is checked only after each wait of 0.5 to 1 second, so chaos can overrun. For
            // example, with duration 2 and waits of 0.7, 0.9 and 0.6, the checks fall at 0, 0.7,
            // 1.6 and 2.2, and chaos ends at 2.2.
            while (true)
            {
                float deltaT = Time.time - startTime;
                if (deltaT < 0 || deltaT >= duration)
                {
                    break;
                }

                if (m_selfTu.IsUnitAlive)
                { 
                    if (m_selfTu.InChargeOfThisView)
                    {
                        // Picks a point 5 units away in a random horizontal direction. Only the
                        // unit in charge of this view moves.
                        var d = Quaternion.Euler(0, UnityEngine.Random.Range(0f, 360f), 0) * Vector3.left * 5;
                        m_selfTu.UpdateRotation = true;
                        m_selfTu.SetDestination(m_selfTu.gameObject.transform.position + d);
                    }
                }
                else
                {
                    // A unit that dies mid-chaos loses its effects, and the coroutine ends with
                    // Chaos still set.
                    StopVisualEffect();
                    yield break;
                }

                yield return new WaitForSeconds(UnityEngine.Random.Range(0.5f, 1.0f));
            }

            StopVisualEffect();
            m_lastCoroutine = null;

            m_selfTu.Chaos = false;

            // 混乱结束后回归战斗.
            if (m_selfTu.InChargeOfThisView)
            {
                // 如果已经有负重了.不激活也罢.
                if (m_selfTu.CarryingItem == null && !m_selfTu.ParentTroop.IsConstructing)
                {
                    m_selfTu.BattleMgr.ForceStartBattle();
                }
                // Sends the unit back to its troop's destination plus its own offset within the
                // troop.
                m_selfTu.Agent.SetDestination(m_selfTu.ParentTroop.Destination + m_selfTu.PositionOffsetInTroop);
                m_selfTu.OnUnitNavigation?.Invoke();
            }
            yield return null;
        }
    }
}
