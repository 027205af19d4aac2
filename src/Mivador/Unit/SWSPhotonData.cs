/*
 * Converts a troop's setup into a compact protobuf message and back, so that it can be sent over
 * the network. TroopPhotonData.ToBinary fills each section in its own try block, so a failure in
 * one section leaves that section null or partly filled while the others are still sent. Prefabs
 * travel as location strings from SWSNetworkManager, and abilities and equipment travel as integer
 * network IDs. On the receiving side, AbilityMgr and EquipmentInventoryMgr turn those IDs back
 * into prefabs and equipment data. Equipment takes two steps: SerializeEquipment fills ListEquip
 * before sending, and DeserializeEquipment must run after receiving to fill
 * ListEquipmentDeserialized.
 */
using System;
using ProtoBuf;
using UnityEngine;
using System.Collections.Generic;

namespace Mivador.Unit
{
    //Data for serializing
    [Serializable]
    [ProtoContract]
    public class TroopPhotonData
    {
        /// <summary>
        /// The ProtoMember numbers identify each field in the encoded bytes, so the sender and the
        /// receiver must use the same numbers for the same fields.
        /// </summary>
        [ProtoMember(1)]
        public int GroupID;

        /// <summary>
        /// Any section below can arrive null, either because its source was missing or because its
        /// try block threw, so readers must null-check each one.
        /// </summary>
        [ProtoMember(2)]
        public TroopPhotonBaseInfoData BaseInfo = null;

        [ProtoMember(3)]
        public TroopUnitPropertyPhotonData UnitProperty = null;

        [ProtoMember(4)]
        public TroopHeroPropertyPhotonData HeroProperty = null;

        [ProtoMember(5)]
        public TroopAbilityPhotonData AbilityData = null;

        /// <summary>
        /// The two battle data fields are only filled when the troop has hero save data; otherwise
        /// they stay null.
        /// </summary>
        [ProtoMember(6)]
        public UnitBattleDataItem HeroBattleData = null;

        [ProtoMember(7)]
        public UnitBattleDataItem UnitBattleData = null;

        /// <summary>
        /// GroupID is always set, so a null tdata still gives a valid message that carries only the
        /// group.
        /// </summary>
        public static byte[] ToBinary(TroopData tdata, int groupID)
        {
            TroopPhotonData pdata = new TroopPhotonData()
            {
                GroupID = groupID
            };

            if (tdata == null)
                return ProtoBufUtil.ToBinary(pdata);

            //BASE INFO
            try
            {
                pdata.BaseInfo = new TroopPhotonBaseInfoData()
                {
                    TroopDataName = tdata.name,
                    UnitKillExp = tdata.UnitKillExp,
                    UnitKillCoin = tdata.UnitKillCoin,
                    UnitKillExpIncrease = tdata.UnitKillExpIncrease,
                    UnitKillCoinIncrease = tdata.UnitKillCoinIncrease,
                    InitUnitCount = tdata.InitUnitCount
                };

                //MANAGE PREFAB
                pdata.BaseInfo.PrefabTroopAddress = SWSNetworkManager.shared.GetNetworkLocation(tdata.PrefabTroop);
                // BaseInfo is assigned before these lookups, so if one of them throws, the fields
                // set before it are kept. For example, a failure on the hero prefab keeps the
                // name, the counts and the first two addresses, and leaves PrefabHeroAddress null.
                pdata.BaseInfo.PrefabUnitAddress = SWSNetworkManager.shared.GetNetworkLocation(tdata.PrefabTroopUnit);
                pdata.BaseInfo.PrefabHeroAddress = SWSNetworkManager.shared.GetNetworkLocation(tdata.PrefabHero);
            }
            catch(Exception)
            {
            }

            //UNIT HERO BATTLE DATA
            try
            {
                if (tdata.TheHeroSaveData != null)
                {
                    pdata.HeroBattleData = tdata.TheHeroSaveData.HeroBattleData;
                    pdata.UnitBattleData = tdata.TheHeroSaveData.UnitBattleData;
                }

            }
            catch(Exception)
            {
            }

            //UNIT PROPERTY DATA
            try
            {
                // Without save data, the stats are base values read from the prefabs, and each
                // property object is created only if its prefab exists. With save data, both
                // property objects are always created and copied from the save.
                if(tdata.TheHeroSaveData == null)
                {
                    if (null != tdata.PrefabTroopUnit)
                    {
                        pdata.UnitProperty = new TroopUnitPropertyPhotonData();

                        // Passing true makes the search include inactive child objects as well as
                        // the root, so components on disabled objects of the prefab are still
                        // found.
                        UnitHealthDefault unitHealthDefault = tdata.PrefabTroopUnit.GetComponentInChildren<UnitHealthDefault>(true);
                        if (null != unitHealthDefault)
                        {
                            // If the component is missing, UnitHP keeps whatever value its new
                            // EnhancedIntValue was constructed with.
                            pdata.UnitProperty.UnitHP.SetOrg(unitHealthDefault.UnitHP);
                        }
                        //UnitHP

                        TroopUnit unit = tdata.PrefabTroopUnit.GetComponentInChildren<TroopUnit>(true);
                        if (unit != null)
                        {
                            //UnitAtk
                            pdata.UnitProperty.UnitAtk.SetOrg(Mathf.RoundToInt(unit.DefaultDamage));
                            //UnitKnockDown
                            pdata.UnitProperty.UnitKnockDown.SetOrg(unit.KnockDownRatio);
                            //UnitKnockDownResist
                            pdata.UnitProperty.UnitKnockDownResist.SetOrg(unit.ResistranceKnockDownRatio);
                        }
                    }

                    if (null != tdata.PrefabHero)
                    {
                        pdata.HeroProperty = new TroopHeroPropertyPhotonData();

                        UnitHealthDefault heroHealthDefault = tdata.PrefabHero.GetComponentInChildren<UnitHealthDefault>(true);
                        if (null != heroHealthDefault) //HeroHP
                        {
                            pdata.HeroProperty.HeroHP.SetOrg(heroHealthDefault.UnitHP);
                        }

                        TroopUnit hero = tdata.PrefabHero.GetComponentInChildren<TroopUnit>(true);
                        if (hero != null)
                        {
                            //HeroAtk
                            pdata.HeroProperty.HeroAtk.SetOrg(Mathf.RoundToInt(hero.DefaultDamage));
                            //HeroKnockDown
                            pdata.HeroProperty.HeroKnockDown.SetOrg(hero.KnockDownRatio);
                            //HeroKnockDownResist
                            pdata.HeroProperty.HeroKnockDownResist.SetOrg(hero.ResistranceKnockDownRatio);
                        }
                    }
                }
                else
                {
                    //unit property
                    pdata.UnitProperty = new TroopUnitPropertyPhotonData();
                    //UnitHP
                    pdata.UnitProperty.UnitHP.CopyData(tdata.TheHeroSaveData.UnitHP);
                    //UnitAtk
                    pdata.UnitProperty.UnitAtk.CopyData(tdata.TheHeroSaveData.UnitAtk);
                    //UnitKnockDown
                    pdata.UnitProperty.UnitKnockDown.CopyData(tdata.TheHeroSaveData.UnitKnockDown);
                    //UnitKnockDownResist
                    pdata.UnitProperty.UnitKnockDownResist.CopyData(tdata.TheHeroSaveData.UnitKnockDownResist);

                    //hero property
                    pdata.HeroProperty = new TroopHeroPropertyPhotonData();
                    //HeroHP
                    pdata.HeroProperty.HeroHP.CopyData(tdata.TheHeroSaveData.HeroHP);
                    //HeroAtk
                    pdata.HeroProperty.HeroAtk.CopyData(tdata.TheHeroSaveData.HeroAtk);
                    //HeroKnockDown
                    pdata.HeroProperty.HeroKnockDown.CopyData(tdata.TheHeroSaveData.HeroKnockDown);
                    //HeroKnockDownResist
                    pdata.HeroProperty.HeroKnockDownResist.CopyData(tdata.TheHeroSaveData.HeroKnockDownResist);
                }
            }
            catch(Exception)
            {
            }
            
            //ABILITY DATA
            try
            {
                // An empty ListAbility passes this check, but TroopDataAbilitiesToPhotonData then
                // returns null, so AbilityData ends up null either way.
                if (tdata.ListAbility != null)
                {
                    pdata.AbilityData = TroopAbilityPhotonData.TroopDataAbilitiesToPhotonData(tdata);
                }

            }
            catch(Exception)
            {
            }
            
            // The bytes are produced even when some of the sections above failed.
            return ProtoBufUtil.ToBinary(pdata);
        }

        /// <summary>
        /// A null input gives null, but bytes that cannot be parsed give an empty object with
        /// GroupID 0 and every section null. Because of this, a null check alone cannot tell a
        /// failed parse apart from a troop message that had no data.
        /// </summary>
        public static TroopPhotonData FromBinary(byte[] bdata)
        {
            if (bdata == null)
            {
                return null;
            }

            TroopPhotonData data = new TroopPhotonData();

            try
            {
                return ProtoBufUtil.FromBinary<TroopPhotonData>(bdata);
            }
            catch(Exception)
            {
            }

            return data;
        }
    }

    /// <summary>
    /// The three address fields hold the strings from GetNetworkLocation, not the prefabs
    /// themselves.
    /// </summary>
    [Serializable]
    [ProtoContract]
    public class TroopPhotonBaseInfoData
    {
        //-----TroopData-----
        [ProtoMember(1)]
        public string TroopDataName;
        [ProtoMember(2)]
        public int UnitKillExp;
        [ProtoMember(3)]
        public float UnitKillExpIncrease;
        [ProtoMember(4)]
        public int UnitKillCoin;
        [ProtoMember(5)]
        public float UnitKillCoinIncrease;
        [ProtoMember(6)]
        public int InitUnitCount;
        [ProtoMember(7)]
        public string PrefabTroopAddress;
        [ProtoMember(8)]
        public string PrefabUnitAddress;
        [ProtoMember(9)]
        public string PrefabHeroAddress;
    }

    /// <summary>
    /// The field initializers create every stat object up front, which is why ToBinary can call
    /// SetOrg or CopyData on them without null checks.
    /// </summary>
    [Serializable]
    [ProtoContract]
    public class TroopUnitPropertyPhotonData
    {
        //UnitHP
        [ProtoMember(1)]
        public EnhancedIntValue UnitHP = new EnhancedIntValue(); 
        //UnitAtk
        [ProtoMember(2)]
        public EnhancedIntValue UnitAtk = new EnhancedIntValue();
        //UnitKnockDown
        [ProtoMember(3)]
        public EnhancedFloatValue UnitKnockDown = new EnhancedFloatValue();
        //UnitKnockDownResist
        [ProtoMember(4)]
        public EnhancedFloatValue UnitKnockDownResist = new EnhancedFloatValue();
    }

    [Serializable]
    [ProtoContract]
    public class TroopHeroPropertyPhotonData
    {
        //HeroHP
        [ProtoMember(1)]
        public EnhancedIntValue HeroHP = new EnhancedIntValue(); 
        //HeroAtk
        [ProtoMember(2)]
        public EnhancedIntValue HeroAtk = new EnhancedIntValue();
        //HeroKnockDown
        [ProtoMember(3)]
        public EnhancedFloatValue HeroKnockDown = new EnhancedFloatValue();
        //HeroKnockDownResist
        [ProtoMember(4)]
        public EnhancedFloatValue HeroKnockDownResist = new EnhancedFloatValue();
    }

    [Serializable]
    [ProtoContract]
    public class TroopAbilityPhotonData
    {
        /// <summary>
        /// Returns null both for a null input and when serialization throws.
        /// </summary>
        public static byte[] ToBinary(TroopAbilityPhotonData obj)
        {
            if(obj == null)
            {
                return null;
            }

            try
            {
                return ProtoBufUtil.ToBinary(obj);
            }
            catch(Exception) { 

            }

            return null;
        }

        /// <summary>
        /// Unlike TroopPhotonData.FromBinary, a parse failure here returns null instead of an empty
        /// object.
        /// </summary>
        public static TroopAbilityPhotonData FromBinary(byte[] data)
        {

            if(data == null)
            {
                return null;
            }

            try
            {
                return ProtoBufUtil.FromBinary<TroopAbilityPhotonData>(data);
            }
            catch (Exception) { 

            }

            return null;
        }

        /// <summary>
        /// Each ability is matched by its prefab's name through AbilityMgr and sent as a network ID
        /// plus a level, in list order. Any item whose lookup throws, such as one with a null
        /// prefab or a name that resolves to null, is skipped. The result can therefore be shorter
        /// than ListAbility, or even empty but not null. A null troop, a null ability list or an
        /// empty ability list returns null.
        /// </summary>
        public static TroopAbilityPhotonData TroopDataAbilitiesToPhotonData(TroopData tdata)
        {
            try
            {
                if(null == tdata || tdata.ListAbility == null || tdata.ListAbility.Count == 0)
                {
                    return null;
                }

                TroopAbilityPhotonData _troopAbilityPhotonData = new TroopAbilityPhotonData();
                foreach (TroopData.TroopAbilityData item in tdata.ListAbility)
                {
                    try
                    {
                        TroopAbilityPhotonDataItem _troopAbilityPhotonDataItem = new TroopAbilityPhotonDataItem();
                        _troopAbilityPhotonDataItem.NetworkID = AbilityMgr.current.AbilityByName(item.Prefab.name).NetworkID;
                        _troopAbilityPhotonDataItem.Level = item.Level;

                        _troopAbilityPhotonData.Abilities.Add(_troopAbilityPhotonDataItem);
                    }
                    catch(Exception) { 

                    }
                }

                return _troopAbilityPhotonData;
            }
            catch(Exception) { 
            
            }

            return null;
        }
        /// <summary>
        /// Returns null when the troop has no abilities or when a step fails, since ToBinary maps a
        /// null object to null.
        /// </summary>
        public static byte[] TroopDataAbilitiesToBinary(TroopData tdata)
        {
            try
            {               
                return ToBinary(TroopDataAbilitiesToPhotonData(tdata));
            }
            catch(Exception) {

            }

            return null;
        }

        /// <summary>
        /// The list keeps the sender's order of abilities, and the receiver rebuilds them in that
        /// same order.
        /// </summary>
        [ProtoMember(1)]
        public List<TroopAbilityPhotonDataItem> Abilities = new List<TroopAbilityPhotonDataItem>();

        /// <summary>
        /// This is the reverse of TroopDataAbilitiesToPhotonData: each network ID is turned back
        /// into its ability prefab's GameObject. IDs that cannot be resolved are skipped, so the
        /// result is never null but may be shorter than Abilities.
        /// </summary>
        public List<TroopData.TroopAbilityData> ToTroopAbilityData()
        {
            List<TroopData.TroopAbilityData> _list = new List<TroopData.TroopAbilityData>();

            foreach (TroopAbilityPhotonDataItem item in Abilities)
            {
                try
                {
                    TroopData.TroopAbilityData _tadata = new TroopData.TroopAbilityData();
                    _tadata.Prefab = AbilityMgr.current.AbilityByNetworkID(item.NetworkID).gameObject;
                    _tadata.Level = item.Level;

                    _list.Add(_tadata);
                }
                catch
                {
                    //an error happened, continue
                }
            }

            return _list;
        }
    }

    /// <summary>
    /// A NetworkID only names the same ability on both ends if AbilityMgr maps IDs the same way on
    /// each side.
    /// </summary>
    [Serializable]
    [ProtoContract]
    public class TroopAbilityPhotonDataItem
    {
        [ProtoMember(1)]
        public int NetworkID;
        [ProtoMember(2)]
        public int Level;
    }

    /// <summary>
    /// EquipID holds the network ID from EquipmentInventoryMgr, not the equipment's own ID.
    /// CustomData is sent as it is.
    /// </summary>
    [Serializable]
    [ProtoContract]
    public class EquipmentBaseDataWrapperPhoton
    {
        [ProtoMember(1)]
        public int EquipID = 0;
        [ProtoMember(2)]
        public EquipEffectData CustomData = null;
    }

    [Serializable]
    [ProtoContract]
    public class EquipmentPhotonData
    {
        //本次戰鬥裝備穿給英雄
        [ProtoMember(3)]
        public bool UpdateHeroEquip = false;
        //本次戰鬥裝備穿給一般棋子
        [ProtoMember(4)]
        public bool UpdateUnitEquip = false;
        // Only the slots and looks change on the receiver; the stats are left as they are.
        [ProtoMember(5)]
        public bool AppearanceOnly = false;

        /// <summary>
        /// The field numbers need not follow declaration order. The list is number 1 and the flags
        /// are 3 to 5.
        /// </summary>
        [ProtoMember(1)]
        public List<EquipmentBaseDataWrapperPhoton> ListEquip = new List<EquipmentBaseDataWrapperPhoton>();
        /// <summary>
        /// This list is only used on the receiving side. It is not a ProtoMember, so it is never
        /// sent, and it is filled only by DeserializeEquipment.
        /// </summary>
        [NonSerialized]
        public List<EquipmentBaseDataWrapper> ListEquipmentDeserialized = new List<EquipmentBaseDataWrapper>();

        /// <summary>
        /// A null or empty input returns before Clear, so any earlier ListEquip contents stay in
        /// place. If the manager is missing, the list is cleared and left empty. Equipment whose
        /// network ID is negative is dropped: IDs that map to 4, -1 and 7 give a ListEquip of [4,
        /// 7].
        /// </summary>
        public void SerializeEquipment(List<EquipmentBaseDataWrapper> equips)
        {
            if (equips.IsNullOrEmpty())
            {
                return;
            }

            EquipmentInventoryMgr eimgr = EquipmentInventoryMgr.current;

            ListEquip.Clear();

            if (null != eimgr)
            {
                foreach (EquipmentBaseDataWrapper dataWrapper in equips)
                {
                    LORVIRA.Equipment.EquipmentBaseData baseData = dataWrapper.BaseData;
                    int networkID = eimgr.NetworkIDByEquipmentID(baseData.EquipmentID);
                    if (networkID >= 0)
                    {
                        EquipmentBaseDataWrapperPhoton item = new EquipmentBaseDataWrapperPhoton()
                        {
                            EquipID = networkID,
                            CustomData = dataWrapper.CustomData
                        };
                        ListEquip.Add(item);
                    }
                }
            }
        }

        /// <summary>
        /// Rebuilds ListEquipmentDeserialized from ListEquip and must be called after the message
        /// is received. A missing manager or an empty ListEquip leaves the result empty, and IDs
        /// that the manager cannot resolve are skipped.
        /// </summary>
        public void DeserializeEquipment()
        {
            EquipmentInventoryMgr eimgr = EquipmentInventoryMgr.current;

            ListEquipmentDeserialized.Clear();

            if (null != eimgr && ListEquip.Count > 0)
            {
                foreach (EquipmentBaseDataWrapperPhoton item in ListEquip)
                {
                    int networkID = item.EquipID;

                    LORVIRA.Equipment.EquipmentBaseData data = eimgr.EquipmentByNetworkID(networkID);
                    if (null == data)
                    {
                        continue;
                    }
                    EquipmentBaseDataWrapper dataWrapper = new EquipmentBaseDataWrapper()
                    {
                        BaseData = data,
                        CustomData = item.CustomData
                    };
                    ListEquipmentDeserialized.Add(dataWrapper);
                }
            }
        }
    }
}
