/*
 * Lets a troop unit carry whole troops on a platform transform. Boarding parents a troop under
 * PlatformPos, disables its navigation agent, makes the carrier's troop adopt the passenger's
 * GroupID and plays the boarding sound; unloading reverses the parenting, re-enables the agent and
 * warps it to the carrier. Awake boards child troops and registers with
 * TroopUnitCarrierPlatformMgr, and OnDestroy unregisters. Damage aimed at the cargo is applied to
 * each unit of every passenger troop, and linked building objects are kept in a set for
 * IBuildingAttachment.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Mivador.Building;
using Photon.Pun;
using UnityEngine;

namespace Mivador.Unit
{
    public class TroopUnitCarrierPlatform : TroopUnit, IBuildingAttachment
    {
        /// <summary>
        /// Passenger troops and single units are parented under this transform.
        /// </summary>
        public Transform PlatformPos;
        public List<Troop> ListPassengerTroop = new List<Troop>();
        public List<Troop> ListUnLoadingTroop = new List<Troop>();

        public virtual bool IsBusy()
        {
            return false;
        }

		[Header("登上井栏的音效")]
		public TroopUnitSoundProfile SEGetOnSiegeTower;
		protected override void Awake()
        {
            base.Awake();

            // Child troops present at spawn are boarded here; AddPassenger(Troop) skips the
            // carrier's own troop and duplicates.
            var t = GetComponentsInChildren<Troop>();
            if (t != null && t.Length > 0)
            {
                foreach (var vt in t)
                {
                    AddPassenger(vt);
                }
            }

            // Keeps the carrier a candidate for IsPointerOverCarrier until OnDestroy unregisters
            // it.
            TroopUnitCarrierPlatformMgr.shared.Register(this);
        }
        protected void Start()
        {
            base.Start();
            ParentTroop.AddProperty("Carrier");
        }
        protected override void OnDestroy()
        {
            base.OnDestroy();
            TroopUnitCarrierPlatformMgr.shared.UnRegister(this);
        }

        public virtual void InitAdditionalData()
        {
        }

        protected virtual void OnSetTroopUnitPosition(TroopUnit tu, int troopIndex, int tuIndex)
        {
            tu.transform.localPosition = tu.PositionOffsetInTroop;
        }

        /// <summary>
        /// The agent is disabled before the empty-list return, so with no passenger troops the unit
        /// stops navigating but is not reparented. Otherwise it is parented under PlatformPos and
        /// given an offset only if some passenger troop lists it, with the last match deciding the
        /// indices. Then PunSetUnitOnCarrier is sent to all clients with the unit's world position.
        /// </summary>
        public void AddPassenger(TroopUnit tu)
        {
            tu.Agent.enabled = false;
            var iTroopIndex = -1;
            var iIndex = -1;
            if (ListPassengerTroop.Count == 0)
            {
                return;
            }

            Troop t = null;
            foreach (var v in ListPassengerTroop)
            {
                if (v.Units.Contains(tu))
                {
                    iTroopIndex = ListPassengerTroop.IndexOf(v);
                    iIndex = v.Units.IndexOf(tu);
                    t = v;
                }
            }

            tu.transform.parent = PlatformPos.transform;
            if (t != null)
            {
                OnSetTroopUnitPosition(tu, iTroopIndex, iIndex);
            }

            tu.PunSetUnitOnCarrier(true, tu.transform.position, RpcTarget.All);
        }

        public virtual bool HasPassenger
        {
            get { return ListPassengerTroop.Count > 0; }
        }
        /// <summary>
        /// Self and duplicate boarding are ignored. The carrier's troop takes the passenger's
        /// GroupID, so the last troop boarded decides the carrier's group.
        /// </summary>
        public virtual void AddPassenger(Troop t)
        {
            if (ParentTroop == t)
            {
                return;
            }

            if (ListPassengerTroop.Contains(t))
            {
                return;
            }

            ListPassengerTroop.Add(t);
            t.CarrierPlatform = this;
            t.Agent.enabled = false;
            ParentTroop.GroupID = t.GroupID;
            t.transform.parent = PlatformPos;
            t.transform.localPosition = Vector3.zero;
            
            foreach (var vTroopUnit in t.Units)
            {
                ItemInfo ii = vTroopUnit.GetComponent<ItemInfo>();
                if (ii != null)
                {
                    ii.GroupID = t.GroupID;
                }
            }
            UnitSound.CriPlaySound(SEGetOnSiegeTower);
        }

        public virtual void OnPassengerTroopDie(Troop t)
        {
        }

        public virtual void UnloadPassenger(Troop t)
        {
            if (!ListPassengerTroop.Contains(t))
            {
                return;
            }

            ListPassengerTroop.Remove(t);
            t.CarrierPlatform = null;
            t.transform.parent = null;
            // The agent is enabled before Warp so the move applies to an active agent.
            t.Agent.enabled = true;
            t.Agent.Warp(this.transform.position);
        }

        public virtual void UnloadPassenger()
        {
            // A copy is walked because UnloadPassenger(t) removes from the list during the loop.
            foreach (var vTroop in ListPassengerTroop.ToArray())
            {
                UnloadPassenger(vTroop);
            }
        }

        public bool ContainPassenger(Troop t)
        {
            if (null == t || null == ListPassengerTroop)
            {
                return false;
            }

            return ListPassengerTroop.Contains(t);
        }

        /// <summary>
        /// Returns true whenever any passenger troop exists, even if no unit was alive to be hit.
        /// </summary>
        public virtual bool PassengerTroopTakeDamage(float damage, Transform damageSource, Vector3 velocityAfterDeath, DamageTypeEnum damageType = DamageTypeEnum.NONE)
        {
            if (null == ListPassengerTroop || ListPassengerTroop.Count <= 0)
            {
                return false;
            }

            // 伤害处理
            foreach (var troop in ListPassengerTroop)
            {
                // Walking downward keeps the remaining indices valid if TakeDamage removes the
                // unit from Units.
                for (var i = troop.Units.Count - 1; i >= 0; i--)
                {
                    var unit = troop.Units[i];
                    if (unit == null)
                        continue;

                    // Dead units are detached before and after the hit, so units this damage kills
                    // stop riding the carrier.
                    if (!unit.IsUnitAlive)
                    {
                        unit.gameObject.transform.SetParent(null);
                    }

                    unit.TakeDamage(damage, damageSource, velocityAfterDeath, damageType);

                    if (!unit.IsUnitAlive)
                    {
                        unit.gameObject.transform.SetParent(null);
                    }
                }
            }

            return true;
        }

        
        #region IBuildingAttachment 接口实现
        protected readonly HashSet<GameObject> m_hashGameObjectOnLink = new HashSet<GameObject>();
        IEnumerable<GameObject> IBuildingAttachment.AllGameObjectsOnLink => m_hashGameObjectOnLink;
        public virtual void OnDetach(GameObject go) { }
        public virtual void GameObjectOnLink(GameObject go)
        {
	        if (null != go)
	        {
		        TroopUnit unit = go.GetComponentInChildren<TroopUnit>();
		        if (null != unit)
		        {
			        unit.UnitOnAttachment = this;
		        }
		        m_hashGameObjectOnLink.Add(go);
	        }
        }
        public virtual void GameObjectOffLink(GameObject go)
        {
	        if (null != go)
	        {
		        TroopUnit unit = go.GetComponentInChildren<TroopUnit>();
		        // The link is cleared only while it still points here, so a unit attached
		        // elsewhere keeps that link.
		        if (null != unit && unit.UnitOnAttachment == this)
		        {
			        unit.UnitOnAttachment = null;
		        }
		        m_hashGameObjectOnLink.Remove(go);
	        }
        }
        #endregion
        
    }
}
