/*
 * A buildable gate that registers with the fall-down manager and can be lowered by a requested
 * amount. Start registers it and OnDestroy unregisters it. Fall adds to a pending drop, and one
 * coroutine at a time moves the gate down with growing speed until the pending drop is used up.
 * Its attacker slots are cached on first use, view ID allocation depends on AllocViewID, and after
 * death only the view's owner destroys it over the network.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace Mivador.Unit
{
    public class TroopUnitBuildingGate_ConstructVersion : TroopUnitBuildingGate
    , IBuildingCanFallDown
    {
        public bool AllocViewID;

        public override List<Transform> ListAttackerPosition
        {
            get
            {
                if (_ListAttackerPosition == null)
                {
                    _ListAttackerPosition = new List<Transform>();
                    // Built once from ListAttackerPositionRoot and then cached, so later changes
                    // to the root are not picked up.
                    foreach (var t in ListAttackerPositionRoot)
                    {
                        _ListAttackerPosition.Add(t);
                    }
                }
                return _ListAttackerPosition;
            }
        }

        public override void ManuallyAllocViewID()
        {
            if (AllocViewID)
            {
                base.ManuallyAllocViewID();
            }
        }

        protected override IEnumerator CoAfterDeathPhysical(Vector3 velocityAfterDeath)
        {
            yield return null;
            // Waits one frame, then only the side in charge of the view issues the network
            // destroy.
            if (!InChargeOfThisView)
            {
                yield break;
            }

            Singleton<SWSNetworkManager>.shared.Destroy(gameObject);
        }


        #region Register, IBuildingCanFallDown

        GateController m_controller;

        protected override void Start()
        {
            base.Start();
            Register();

            m_controller = GetComponentInChildren<GateController>();
        }

        protected override void OnDestroy()
        {
            Singleton<BuildingCanFallDownMgr>.shared.UnRegister(this);
            base.OnDestroy();
        }

        Transform IBuildingCanFallDown.transform => transform;
        /// <summary>
        /// Height in grid cells, rounded: a height of 6 with a grid y size of 2 gives 3.
        /// </summary>
        int IBuildingCanFallDown.HeightGrid => Mathf.RoundToInt(BuildingHeight / GameUtility.GridSize.y);
        /// <summary>
        /// True while a fall coroutine handle is held.
        /// </summary>
        bool IBuildingCanFallDown.IsFalling => m_lastCoBuildingFall != null;

        public IBuildingCanFallDown BuildingOnTop { get; set; }
        public IBuildingCanFallDown BuildingOnBottom { get; set; }

        public void Register()
        {
            Singleton<BuildingCanFallDownMgr>.shared.Register(this);
        }

        Coroutine m_lastCoBuildingFall;
        float m_BuildingFallOffsetY = 0.0f;
        public void Fall(float offsetY)
        {
            // Offsets add up, so a Fall during an ongoing fall lengthens it instead of starting a
            // second coroutine.
            m_BuildingFallOffsetY += offsetY;

            if (m_lastCoBuildingFall == null)
            {
                m_lastCoBuildingFall = StartCoroutine(CoBuildingFall());
                // With no positive offset, the coroutine finishes before StartCoroutine returns
                // and its own reset is overwritten by this assignment. Clearing the handle here
                // keeps IsFalling false.
                if (m_BuildingFallOffsetY <= 0.0f)
                {
                    m_lastCoBuildingFall = null;
                }
            }
        }

        IEnumerator CoBuildingFall()
        {
            float speed = 0;

            bool shouldExit = false;
            while (m_BuildingFallOffsetY > 0.0f)
            {
                // Speed grows by the size of gravity times dt each frame: with gravity -9.81 and
                // dt 0.02, the first frame moves about 0.0039.
                speed += Mathf.Abs(Physics.gravity.y * Time.deltaTime);
                float dy = speed * Time.deltaTime;

                // The last step is clamped to what is left, so the total drop equals the summed
                // offsets exactly.
                if (m_BuildingFallOffsetY- dy <= 0.0f)
                {
                    dy = m_BuildingFallOffsetY;
                    m_BuildingFallOffsetY = 0.0f;
                    shouldExit = true;
                }
                else
                {
                    m_BuildingFallOffsetY -= dy;
                }

                transform.position -= new Vector3(0.0f, dy, 0.0f);
                if (shouldExit)
                {
                    break;
                }
                yield return null;
            }

            m_lastCoBuildingFall = null;
        }
        #endregion
    }
}
