/*
 * Road-block building that can be moved downward through BuildingCanFallDownMgr. On Awake, unless
 * it is pre-placed, its NavMeshObstacle grows linearly from zero to full size over five seconds.
 * It registers with the manager in Start and unregisters on destroy. Fall adds to a pending drop
 * and runs a single coroutine that moves the object down with accelerating speed until that drop
 * is used up.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Rendering;
namespace Mivador.Unit {
    public class TroopUnitRoadBlock : TroopUnitBuilding, IBuildingCanFallDown {
        public override List<Transform> ListAttackerPosition => _ListAttackerPosition;

        [SerializeField] List<Transform> _ListAttackerPosition;

        LORVIRA.LORVIRAEase _easeObstacle = new LORVIRA.LORVIRAEase();

        public GameObject Obstacle = null;
        [Header("逐渐生成路障碰撞")]
        public bool EaseObstacle = true;

        protected override void Awake() {
            base.Awake();
            var obstacle = Obstacle.GetComponent<UnityEngine.AI.NavMeshObstacle>();
            if(EaseObstacle && obstacle != null && !PrePlacement) {
                // The original size is captured once, and each easing step sets size to orgsize
                // times percent; for example, 40% through gives 0.4 of the full size.
                Vector3 orgsize = obstacle.size;
                _easeObstacle.OnEasing += (percent =>
                {
                    if(obstacle != null) {
                        obstacle.size = orgsize * percent;
                    }
                }
                );
                _easeObstacle.StartEasing(5f, LORVIRA.LORVIRAEase.EaseType.linear);
            }
        }

        protected override void Start() {
            base.Start();
            Register();
        }

        protected override void OnDestroy() {
            Singleton<BuildingCanFallDownMgr>.shared.UnRegister(this);
            base.OnDestroy();
        }

        Transform IBuildingCanFallDown.transform => transform;

        /// <summary>
        /// Height in grid cells, rounded: a height of 3.4 with a grid y of 1 gives 3.
        /// </summary>
        int IBuildingCanFallDown.HeightGrid => Mathf.RoundToInt(this.BuildingHeight/ GameUtility.GridSize.y);

        /// <summary>
        /// Counts as falling while a fall coroutine handle is stored.
        /// </summary>
        bool IBuildingCanFallDown.IsFalling => m_lastCoBuildingFall != null;

        public IBuildingCanFallDown BuildingOnTop {
            get;set;
        }

        public IBuildingCanFallDown BuildingOnBottom {
            get;set;
        }

        public void Register() {
            Singleton<BuildingCanFallDownMgr>.shared.Register(this);
        }

        Coroutine m_lastCoBuildingFall;

        float m_BuildingFallOffsetY;
        public void Fall(float offsetY) {
            // Calls made during a fall add to the remaining distance, which the running coroutine
            // picks up.
            m_BuildingFallOffsetY += offsetY;
            if(m_lastCoBuildingFall == null) {
                m_lastCoBuildingFall = StartCoroutine(CoBuildingFall());
                // With no positive drop, the coroutine finishes inside StartCoroutine before the
                // handle is assigned, so the handle is cleared here.
                if(m_BuildingFallOffsetY <= 0) {
                    m_lastCoBuildingFall = null;
                }
            }
        }

        IEnumerator CoBuildingFall() {
            float speed = 0;
            bool shouldExit = false;
            while(m_BuildingFallOffsetY > 0) {
                // Speed grows by |g|·dt each frame and the step by speed·dt; with g = -9.81 and
                // 0.02 s frames, the first step moves about 0.0039.
                speed += Mathf.Abs(Physics.gravity.y* Time.deltaTime);
                float adjustY = speed* Time.deltaTime;
                // The last step is clamped to the remaining distance, so the building stops
                // exactly at its target height.
                if(m_BuildingFallOffsetY - adjustY <= 0) {
                    adjustY = m_BuildingFallOffsetY;
                    m_BuildingFallOffsetY = 0;
                    shouldExit = true;
                }
                else {
                    m_BuildingFallOffsetY-=adjustY;
                }
                transform.position-=new Vector3(0, adjustY, 0);
                if(shouldExit) {
                    break;
                }
                yield return null;
            }
            m_lastCoBuildingFall = null;
        }
    }
}
