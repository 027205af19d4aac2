/*
 * Wall building with up to four optional attacker stand positions, which are hidden on awake.
 * After each hit that leaves it alive, it notifies its parent TroopBuildingGroup. On the hit that
 * destroys it, it broadcasts "WM.WALL.BREAK" once. Through IBuildingCanFallDown it registers with
 * BuildingCanFallDownMgr in Start and unregisters in OnDestroy. The manager can then drop it
 * vertically: Fall adds to a pending drop, and a single coroutine consumes that drop with gravity
 * acceleration.
 */
namespace Mivador.Unit
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using UnityEngine;

    public class TroopUnitBuildingWall : TroopUnitBuilding, IBuildingCanFallDown
    {
        public GameObject AttackPosForward;
        public GameObject AttackPosAfterward;
        public GameObject AttackPosRight;
        public GameObject AttackPosLeft;

        private Troop _lastSelect;
        private List<Transform> _ListAttackerPosition;
        /// <summary>
        /// The list is built once, on first access, in the order forward, afterward, right, left,
        /// skipping any null slot. Reassigning the fields later does not change the cached list.
        /// </summary>
        public override List<Transform> ListAttackerPosition
        {
            get
            {
                if (null == _ListAttackerPosition)
                {
                    _ListAttackerPosition = new List<Transform>();
                    if (null != AttackPosForward)
                        _ListAttackerPosition.Add(AttackPosForward.transform);
                    if (null != AttackPosAfterward)
                        _ListAttackerPosition.Add(AttackPosAfterward.transform);
                    if (null != AttackPosRight)
                        _ListAttackerPosition.Add(AttackPosRight.transform);
                    if (null != AttackPosLeft)
                        _ListAttackerPosition.Add(AttackPosLeft.transform);
                }

                return _ListAttackerPosition;
            }
        }
        
        protected override void OnAwake()
        {
            // Cleared before base.OnAwake so the value is already in place while base
            // initialization runs.
            _autoSetTroopUnitType2Building_Unit = false;

            base.OnAwake();

            // 默认隐藏站位
            foreach(var ap in ListAttackerPosition)
            {
                ap.gameObject.SetActive(false);
            }
        }
        
        // 攻城
        protected override bool InternalTakeDamage(int randomSeed, float damage, Transform damageSource, Vector3 velocityAfterDeath, DamageTypeEnum damageType)
        {
            // Liveness is captured before the damage is applied. This separates the killing hit
            // (alive before, dead after) from hits on an already destroyed wall, which send
            // nothing.
            var alive = IsUnitAlive;
            var b = base.InternalTakeDamage(randomSeed, damage, damageSource, velocityAfterDeath, damageType);

            var bg = GetComponentInParent<TroopBuildingGroup>();

            if (IsUnitAlive)
            {
                // 是否在部队中
                if (null != bg)
                {
                    bg.OnBuildingUnderAttack(transform);
                }
            }else if (alive)
            {
                // 打完会通知一次, 等Client来"领"
                Share<MessageCenter>.shared.SendMessage("WM.WALL.BREAK", transform);

            }

            return b;
        }

        protected override void Start()
        {
            base.Start();
            Register();
        }

        protected override void OnDestroy()
        {
            Singleton<BuildingCanFallDownMgr>.shared.UnRegister(this);
            base.OnDestroy();
        }

        #region IBuildingCanFallDown
        Transform IBuildingCanFallDown.transform { get { return transform; } }
        /// <summary>
        /// Height in grid cells, rounded to the nearest integer. For example, a BuildingHeight of 6
        /// with a grid height of 2 gives 3.
        /// </summary>
        int IBuildingCanFallDown.HeightGrid { get { return Mathf.RoundToInt(BuildingHeight / GameUtility.GridSize.y); } }
        /// <summary>
        /// Reports falling only while a fall coroutine reference is stored.
        /// </summary>
        bool IBuildingCanFallDown.IsFalling { get { return null != m_lastCoBuildingFall; } }
        public IBuildingCanFallDown BuildingOnTop { get; set; }
        public IBuildingCanFallDown BuildingOnBottom { get; set; }

        public void Register()
        {
            Singleton<BuildingCanFallDownMgr>.shared.Register(this);
        }

        Coroutine m_lastCoBuildingFall;
        float m_BuildingFallOffsetY;
        public void Fall(float offsetY)
        {
            // Drops add up. For example, calling Fall(2) while 0.5 is still pending leaves 2.5 for
            // the coroutine already running. A new coroutine starts only when none is stored.
            m_BuildingFallOffsetY += offsetY;
            if (null == m_lastCoBuildingFall)
            {
                // StartCoroutine runs the first step immediately. If that step consumes the whole
                // offset, the coroutine has already set the field to null. Storing co in that case
                // would leave IsFalling stuck at true.
                var co = StartCoroutine(CoBuildingFall());
                // The coroutine may already have finished during its first step.
                if (m_BuildingFallOffsetY > 0)
                    m_lastCoBuildingFall = co;
            }
        }

        IEnumerator CoBuildingFall()
        {
            float speed = 0;
            bool shouldExit = false;

            while (m_BuildingFallOffsetY > 0)
            {
                // v = u + at;
                speed += Mathf.Abs(Physics.gravity.y * Time.deltaTime);
                // move toward targetPos by speed.
                var offsetY = speed * Time.deltaTime;

                // calc current moving distance and remain distance.
                if (m_BuildingFallOffsetY - offsetY <= 0)
                {
                    offsetY = m_BuildingFallOffsetY;
                    m_BuildingFallOffsetY = 0;
                    shouldExit = true;
                }
                else
                {
                    m_BuildingFallOffsetY -= offsetY;
                }

                transform.position -= new Vector3(0, offsetY, 0);
                if (shouldExit)
                    break;

                yield return null;
            }

            // Clearing the reference lets the next Fall start a new coroutine and makes IsFalling
            // false.
            m_lastCoBuildingFall = null;
        }
        #endregion
    }

    /// <summary>
    /// The inspector headers label HealthPercentMax as included and HealthPercentMin as not
    /// included. Together they pair a health-percent band with a replacement building and optional
    /// extra buildings.
    /// </summary>
    [Serializable]
    public class TroopUnitBuildingReplacement
    {
        [Header("Included")]
        public float HealthPercentMax;
        [Header("Not Included")]
        public float HealthPercentMin;
        public GameObject Building;
        public List<GameObject> AdditionalBuildings = new List<GameObject>();
    }
}
