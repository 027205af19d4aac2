/*
 * Animates a hospital's sign and flag from tent events. Awake subscribes to every child tent,
 * skipping a tent on this same object when a compound is present. Each unit entry plays the sign
 * for 0.433 s. Each owner change shows the flag at index 1 when loaded and 0 when empty.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Collections;

namespace Mivador.Unit
{
    public class TroopUnitBuildingHospital_InteractionAnimation : MonoBehaviour
    {
        [SerializeField] private GameObjectActiveSwitch FlagSwitcher;
        [SerializeField] private Animator SignAnimator;

        private readonly List<IBuildingFunction> ChildBuildings = new List<IBuildingFunction>();
        private TroopUnitBuildingFunction_TentCompound m_compound;

        private Coroutine m_lastPlay;
        private void Awake()
        {
            m_compound = GetComponent<TroopUnitBuildingFunction_TentCompound>();
            var check = m_compound != null;
            var subTents = GetComponentsInChildren<TroopUnitBuildingFunction_Tent>();
            foreach (var tent in subTents)
            {
                // When a compound sits on this object, a tent component on the same object is not
                // counted as a sub-tent.
                if (check && gameObject == tent.gameObject)
                {
                    continue;
                }
                tent.OnTroopExitEvent += OnTroopExitTent;
                tent.OnUnitEnterEvent += OnUnitEnterTent;
                tent.OnOwnerChanged += OnOwnerChanged;
                ChildBuildings.Add(tent);
            }
        }

        private float m_signPlayTimer;
        /// <summary>
        /// Holds the sign's Play bool on while the timer stays positive. Clearing m_lastPlay at the
        /// end lets the next entry start a new run.
        /// </summary>
        private IEnumerator CoPlaySignAnimation()
        {
            if (null == SignAnimator)
            {
                yield break;
            }
            SignAnimator.SetBool("Play", true);
            while (m_signPlayTimer > 0)
            {
                m_signPlayTimer -= Time.deltaTime;
                yield return null;
            }
            SignAnimator.SetBool("Play", false);
            m_lastPlay = null;
        }

        protected void OnUnitEnterTent(TroopUnitBuildingFunction_Tent tent)
        {
            // The timer is reset, not added to. Example: an entry 0.3 s into a play restarts it at
            // 0.433, so the sign plays about 0.733 s in total.
            m_signPlayTimer = 0.433f;
            if (null == m_lastPlay)
            {
                m_lastPlay = StartCoroutine(CoPlaySignAnimation());
            }
        }

        protected void OnTroopExitTent(TroopUnitBuildingFunction_Tent tent)
        {
            foreach (var item in ChildBuildings)
            {
                if (null != item.Owner)
                {
                    return;
                }
            }
        }

        protected void OnOwnerChanged(TroopUnitBuildingFunction_Tent tent)
        {
            // Without a compound, only the changed tent decides; with one, any owned child tent
            // counts as loaded.
            bool loaded = false;
            if (null == m_compound)
            {
                loaded = tent.Owner != null;
            }
            else
            {
                foreach (var item in ChildBuildings)
                {
                    if (null != item.Owner)
                    {
                        loaded = true;
                        break;
                    }
                }
            }
            FlagSwitcher.Show(loaded ? 1 : 0);
        }
    }
}
