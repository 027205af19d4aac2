using System;
using System.Collections.Generic;
using Mivador.Building;
using Photon.Pun;
using UnityEngine;

namespace Mivador.Unit
{
    /// <summary>
    /// A unit that is a building: wall, gate, road block, turret, trebuchet or tent. It registers
    /// with TroopUnitMgr while it lives, offers attacker positions around it, shows the damage
    /// model of its health (ListReplacement), keeps the ladders attached to it and gets its network
    /// view id from the scene's manual allocation.
    /// </summary>
    public class TroopUnitBuilding : TroopUnit
    {
        [Flags]
        public enum EnumBuildingSideType
        {
            Nothing = 0,
            Forward = 1,
            Back = 2,
            Left = 4,
            Right = 8,
            EveryThing = Forward | Back | Left | Right
        }

        /// <summary>
        /// 建筑物半径，矩形取短边边长
        /// </summary>
        [Header("建筑物半径，矩形取短边边长")]
        public float BuildingRadius = 1f;

        /// <summary>
        /// 建筑物高度
        /// </summary>
        [Header("建筑物高度")]
        public float BuildingHeight = 1f;

        /// <summary>
        /// 建筑物的质量中心
        /// </summary>
        [Header("建筑物的质量中心")]
        public Transform TransformMassCenter;

        [Header("攻击者站位")]
        public List<Transform> ListAttackerPositionRoot = new List<Transform>();

        [Header("按血量切换的建筑模型")]
        public List<TroopUnitBuildingReplacement> ListReplacement = new List<TroopUnitBuildingReplacement>();

        [Header("出兵位置")]
        public Transform TransformSpawnPos;

        [Header("是否可被伤害")]
        public bool bCanBeDamaged = true;

        [Header("建筑所在位置是否可以站人")]
        public bool BuildingPositionWalkable = false;

        /// <summary>
        /// Game time at which a visual-scripting search last picked this building.
        /// </summary>
        [NonSerialized]
        public float BoltSelectedTime;

        /// <summary>
        /// Cleared by subclasses before base.OnAwake to keep their own unit type.
        /// </summary>
        protected bool _autoSetTroopUnitType2Building_Unit = true;

        private readonly List<IBuildingAttachment> _fakeAttachments = new List<IBuildingAttachment>();
        private bool _buildingDeathDone;

        /// <summary>
        /// Where attackers stand; subclasses build it from their own markers.
        /// </summary>
        public virtual List<Transform> ListAttackerPosition
        {
            get { return ListAttackerPositionRoot; }
        }

        /// <summary>
        /// True while the troop this building sits in is placed in the scene before the game.
        /// </summary>
        public bool PrePlacement
        {
            get
            {
                var troop = null != ParentTroop ? ParentTroop : GetComponentInParent<Troop>();
                return null != troop && troop.PrePlacement;
            }
        }

        protected override void OnAwake()
        {
            base.OnAwake();
            if (_autoSetTroopUnitType2Building_Unit)
            {
                TroopUnitType = TroopUnitTypeEnum.BUILDING_UNIT;
            }
            OnUnitDeath += (Vector3 velocity) =>
            {
                if (_buildingDeathDone)
                    return;
                _buildingDeathDone = true;
                UpdateReplacement();
                OnBuildingDeath();
            };
        }

        protected override void Start()
        {
            base.Start();
            TroopUnitMgr.shared.AddBuilding(this);
            UpdateReplacement();
        }

        protected override void OnDestroy()
        {
            TroopUnitMgr.shared.RemoveBuilding(this);
            base.OnDestroy();
        }

        /// <summary>
        /// Runs once when the building dies.
        /// </summary>
        protected virtual void OnBuildingDeath()
        {
        }

        protected override bool InternalTakeDamage(int randomSeed, float damage, Transform damageSource, Vector3 velocityAfterDeath, DamageTypeEnum damageType)
        {
            if (!bCanBeDamaged)
                return false;
            bool result = base.InternalTakeDamage(randomSeed, damage, damageSource, velocityAfterDeath, damageType);
            UpdateReplacement();
            return result;
        }

        /// <summary>
        /// Sets the health to targetHP less damage on every client and shows the matching damage
        /// model; a building brought to 0 dies.
        /// </summary>
        [PunRPC]
        public void PunRPCUpdateBuildingHealth(int damage, int targetHP, Vector3 velocityAfterDeath)
        {
            if (null == _health)
                return;
            _health.HP = Mathf.Clamp(targetHP - damage, 0, _health.MaxHP);
            TryChangeTexture();
            UpdateReplacement();
            if (!IsUnitAlive)
            {
                SetUnitDeath(velocityAfterDeath);
            }
        }

        /// <summary>
        /// Shows each replacement whose range holds the health percent (max included, min not):
        /// with ranges (1, 0.5] and (0.5, 0], 0.5 shows the second.
        /// </summary>
        protected void UpdateReplacement()
        {
            if (null == _health || null == ListReplacement)
                return;
            float percent = _health.Percent;
            foreach (var item in ListReplacement)
            {
                bool show = percent <= item.HealthPercentMax && percent > item.HealthPercentMin;
                if (null != item.Building)
                    item.Building.SetActive(show);
                foreach (var go in item.AdditionalBuildings)
                {
                    if (null != go)
                        go.SetActive(show);
                }
            }
        }

        /// <summary>
        /// The attacker position nearest to the attacker, or null when the building has none.
        /// </summary>
        public Transform GetAttckerPositionTransform(TroopUnit attacker)
        {
            var positions = ListAttackerPosition;
            if (null == attacker || null == positions)
                return null;
            Transform nearest = null;
            float minDistance = float.PositiveInfinity;
            foreach (var t in positions)
            {
                if (null == t)
                    continue;
                float distance = (t.position - attacker.transform.position).sqrMagnitude;
                if (distance < minDistance)
                {
                    minDistance = distance;
                    nearest = t;
                }
            }
            return nearest;
        }

        /// <summary>
        /// The face of the building an attacker sits on, judged in the building's own frame.
        /// </summary>
        public EnumBuildingSideType GetSideTypeOfAttacher(BuildingAttacher attacher)
        {
            if (null == attacher)
                return EnumBuildingSideType.Nothing;
            Vector3 dir = transform.InverseTransformDirection(attacher.transform.position - transform.position);
            if (Mathf.Abs(dir.x) > Mathf.Abs(dir.z))
            {
                return dir.x > 0 ? EnumBuildingSideType.Right : EnumBuildingSideType.Left;
            }
            return dir.z >= 0 ? EnumBuildingSideType.Forward : EnumBuildingSideType.Back;
        }

        /// <summary>
        /// The building's attacher with the given Index (the index a ladder's RPC names).
        /// </summary>
        public BuildingAttacher GetAttacherByIndex(int index)
        {
            foreach (var attacher in GetComponentsInChildren<BuildingAttacher>(true))
            {
                if (attacher.Index == index)
                    return attacher;
            }
            return null;
        }

        /// <summary>
        /// Keeps a ladder placed against this building from below, so it is let go with the
        /// building's own attachments.
        /// </summary>
        public void AddFakeAttach(IBuildingAttachment attachment)
        {
            if (null != attachment && !_fakeAttachments.Contains(attachment))
                _fakeAttachments.Add(attachment);
        }

        /// <summary>
        /// A stand-in attacher of a ladder resting on this building moves with it and goes with it.
        /// </summary>
        public override void AddFakeAttach(GameObject attacher)
        {
            if (null != attacher)
                attacher.transform.SetParent(transform, true);
        }

        /// <summary>
        /// Lets go of every ladder on the building; with disableAttacher its attachers are also
        /// taken out of the search, so nothing attaches again.
        /// </summary>
        public void DetachAllAttachments(bool disableAttacher)
        {
            foreach (var attacher in GetComponentsInChildren<BuildingAttacher>(true))
            {
                attacher.Detach();
                if (disableAttacher)
                {
                    attacher.UnRegisterAttacher();
                    attacher.enabled = false;
                }
            }
            foreach (var attachment in _fakeAttachments)
            {
                attachment?.OnDetach(gameObject);
            }
            _fakeAttachments.Clear();
        }

        /// <summary>
        /// Gives the network view the next free id when it has none, so every client numbers the
        /// scene's buildings alike.
        /// </summary>
        public virtual void ManuallyAllocViewID()
        {
            if (null == m_view)
                m_view = GetComponent<PhotonView>();
            if (null != m_view && 0 == m_view.ViewID)
            {
                m_view.ViewID = Singleton<SWSNetworkManager>.shared.ManuallyAllocViewID();
            }
        }
    }
}
