/*
 * A turret building that fires arrows over the network and can be lowered through the
 * IBuildingCanFallDown interface. In Awake its navmesh obstacle can be grown linearly from zero to
 * its original size through an easing run. It registers with BuildingCanFallDownMgr in Start and
 * unregisters in OnDestroy. Fall adds up a drop distance that a coroutine consumes at
 * gravity-accelerated speed. PunTurretAttack runs a shot locally in single player or as an RPC to
 * all clients, and each one creates the arrow through the child TroopUnitBattle_Turret.
 */
using Photon.Pun;
using LORVIRA;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
namespace Mivador.Unit
{
    public class TroopUnitTurret : TroopUnitBuilding, IBuildingCanFallDown
    {
        /// <summary>
        /// Must be assigned, because Awake reads its NavMeshObstacle without a null check.
        /// </summary>
        public GameObject Obstacle;

        [SerializeField]
        private List<Transform> _ListAttackerPosition;

        TroopUnitBattle_Turret m_battleTurret;


        LORVIRAEase _easeObstacle = new LORVIRAEase();

        [Header("逐渐生成路障碰撞")]
        public bool EaseObstacle = true;

        public override List<Transform> ListAttackerPosition
        {
            get
            {
                return _ListAttackerPosition;
            }
        }
        protected override void Awake()
        {
            base.Awake();
            var obstacle = Obstacle.GetComponent<UnityEngine.AI.NavMeshObstacle>();
            if (EaseObstacle && obstacle != null)
            {
                // The original size is captured once, and each easing step sets size to orgsize *
                // percent, so at 0.5 the collision is half size.
                var orgsize = obstacle.size;
                _easeObstacle.OnEasing += delegate (float percent)
                {
                    // Guards against the obstacle being destroyed while the easing still runs.
                    if (obstacle != null)
                    {
                        obstacle.size = orgsize * percent;
                    }
                };
                _easeObstacle.StartEasing(5, LORVIRA.LORVIRAEase.EaseType.linear);
            }
            m_battleTurret = GetComponentInChildren<TroopUnitBattle_Turret>(true);
        }
        protected override void Start()
        {
            base.Start();
            // Looked up again in Start, including inactive children; Internal_PunTurretAttack also
            // retries if it is still null.
            m_battleTurret = GetComponentInChildren<TroopUnitBattle_Turret>(true);
            this.Register();
        }

        protected override void OnDestroy()
        {
            Singleton<BuildingCanFallDownMgr>.shared.UnRegister(this);
            base.OnDestroy();
        }


        Transform IBuildingCanFallDown.transform
        {
            get { return this.transform; }
        }

        int IBuildingCanFallDown.HeightGrid
        {
            // Height in whole grid cells, rounded: a BuildingHeight of 2.4 with a grid height of 1
            // gives 2.
            get { return Mathf.RoundToInt(BuildingHeight / GameUtility.GridSize.y); }
        }

        private Coroutine m_lastCoBuildingFall;

        bool IBuildingCanFallDown.IsFalling
        {
            get
            {
                // Falling while a fall coroutine reference is held.
                return m_lastCoBuildingFall != null;
            }
        }
        public IBuildingCanFallDown BuildingOnTop
        {
            get;
            set;
        }
        public IBuildingCanFallDown BuildingOnBottom
        {
            get;
            set;
        }

        public void Register()
        {
            Singleton<BuildingCanFallDownMgr>.shared.Register(this);
        }
        private float m_BuildingFallOffsetY = 0;
        public void Fall(float offsetY)
        {
            // Requests accumulate, so a call during a fall extends the distance the running
            // coroutine still has to cover.
            m_BuildingFallOffsetY += offsetY;

            if (m_lastCoBuildingFall == null)
            {
                m_lastCoBuildingFall = StartCoroutine(CoBuildingFall());
                // With a non-positive total, the coroutine finishes before StartCoroutine returns,
                // but the assignment above still stores it, so it is cleared here to keep
                // IsFalling false.
                if (m_BuildingFallOffsetY <= 0)
                {
                    m_lastCoBuildingFall = null;
                }
            }

        }
        private IEnumerator CoBuildingFall()
        {
            float speed = 0;
            bool shouldExit = false;
            while (m_BuildingFallOffsetY > 0)
            {
                // Speed grows by g·dt each frame and distance by speed·dt, like free fall from
                // rest.
                speed += Mathf.Abs(Physics.gravity.y * Time.deltaTime);
                var offsetY = speed * Time.deltaTime;
                // The last step is limited to the remaining distance so the turret ends exactly at
                // the requested offset.
                if (m_BuildingFallOffsetY - offsetY <= 0)
                {
                    //最后一次
                    offsetY = m_BuildingFallOffsetY;
                    m_BuildingFallOffsetY = 0;
                    shouldExit = true;
                }
                else
                {
                    m_BuildingFallOffsetY -= offsetY;
                }
                transform.position -= new Vector3(0, offsetY);
                if (shouldExit)
                {
                    break;
                }
                yield return null;
            }
            m_lastCoBuildingFall = null;
        }

        public void PunTurretAttack(Vector3 firePos, Vector3 targetPos)
        {
            if (Singleton<SWSNetworkManager>.shared.IsSinglePlayer)
            {
                Internal_PunTurretAttack(0, firePos, targetPos);
                return;
            }
            // RpcTarget.All includes the sender, so the caller also creates its arrow through the
            // RPC; arrowinfo is 0 on both paths.
            m_view.RPC("Internal_PunTurretAttack", RpcTarget.All, 0, firePos, targetPos);
        }
        [PunRPC]
        public void Internal_PunTurretAttack(int arrowinfo, Vector3 firePos, Vector3 targetPos)
        {
            // Lazy lookup in case the RPC arrives before Start has cached the component.
            if (null == m_battleTurret)
            {
                m_battleTurret = GetComponentInChildren<TroopUnitBattle_Turret>(true);
            }
            if (null != m_battleTurret)
            {
                m_battleTurret.CreateArrow(firePos, targetPos, m_battleTurret.PrefabArrow);
            }
        }

    }
}
