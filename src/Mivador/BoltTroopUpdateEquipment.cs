/*
 * Visual-script nodes that put equipment on a troop. The single-item node can attach hand-entered
 * stats, and the array node can limit the change to appearance. Both wrap their input in
 * EquipmentBaseDataWrapper and call UpdateTroopEquipment on this client, then
 * OtherClientsUpdateEquipment to repeat the call on the other Photon clients. UpdateTroopEquipment
 * writes the items into the hero or unit slot list of the troop's save data through
 * UpdateEquipList. That method totals the slots' stats with CollectEquipEffect before and after
 * the write and returns only the difference. The difference is then added to each living unit, so
 * stats move by a delta and are never recomputed from scratch.
 */
using System.Collections.Generic;
using Mivador.Unit;
using Photon.Pun;
using LORVIRA.Equipment;
using Unity.VisualScripting;
using UnityEngine;
using Newtonsoft.Json;
using System.Linq;

namespace Mivador
{
    using UnitCategory = Unity.VisualScripting.UnitCategory;
    using UnitShortTitle = Unity.VisualScripting.UnitOptionAttribute;
    using PortLable = Unity.VisualScripting.PortLabelAttribute;
    using IconType = Unity.VisualScripting.TypeIconAttribute;

    [UnitCategory("部队")]
    [UnitTitle("(Set) 部队更新装备")]
    [UnitSubtitle("部队更新装备")]
    [IconType(typeof(Unity.VisualScripting.IUnit))]
    public class BoltTroopUpdateEquipment : BoltCustomSimpleUnit
    {
        [DoNotSerialize] //Tips:这个比较麻烦，因为数据来源是装备，我们需要装备上面所有的效果属性
        [PortLable("部队(Troop)")]
        public ValueInput Troop;

        [DoNotSerialize]
        [PortLable("装备(object)")]
        public ValueInput Equip;

        [DoNotSerialize]
        [PortLable("是否更新英雄(bool)")]
        public ValueInput UpdateHero;

        [DoNotSerialize]
        [PortLable("是否更新普通单位(bool)")]
        public ValueInput UpdateUnits;

        /// <summary>
        /// When true, the four stat ports below become the slot's CustomData, which
        /// CollectEquipEffect uses in place of the item's own stats. When false those ports are
        /// never read.
        /// </summary>
        [DoNotSerialize]
        [PortLable("使用自定义数据(bool)")]
        public ValueInput UseCustomData;

        [DoNotSerialize]
        [PortLable("+ 生命值(int)")]
        public ValueInput HP;
        [DoNotSerialize]
        [PortLable("+ 攻击力(int)")]
        public ValueInput Attack;
        [DoNotSerialize]
        [PortLable("+ 击倒值(float)")]
        public ValueInput KnockDown;
        [DoNotSerialize]
        [PortLable("+ 抗击倒值(float)")]
        public ValueInput KnockDownResist;

        /// <summary>
        /// Passes the troop through by reading the Troop port again when asked; it is not a value
        /// stored by DoAction.
        /// </summary>
        [DoNotSerialize]
        [PortLable("部队(Troop)")]
        public ValueOutput TroopOutput;

        protected override void CustomDefinition()
        {
            Troop = ValueInput<Troop>("Troop", null);
            // Typed as a plain Object; DoAction casts it to EquipmentBaseData.
            Equip = ValueInput<Object>("Equip", null);
            UpdateHero = ValueInput<bool>("UpdateHero", false);
            UpdateUnits = ValueInput<bool>("UpdateUnits", false);
            UseCustomData = ValueInput("UseCustomData", false);

            HP = ValueInput("HP", 0);
            Attack = ValueInput("Attack", 0);
            KnockDown = ValueInput("KnockDown", 0f);
            KnockDownResist = ValueInput("KnockDownResist", 0f);

            TroopOutput = ValueOutput<Troop>("TroopOutput", (flow) => { return BoltUtil.GetTroop(flow, Troop); });
        }

        protected override void DoAction(Flow flow)
        {
            var troop = BoltUtil.GetTroop(flow, Troop);
            bool isUpdateHero = flow.GetValue<bool>(UpdateHero);
            bool isUpdateUnits = flow.GetValue<bool>(UpdateUnits);
            bool useCustom = flow.GetValue<bool>(UseCustomData);
            // The 'as' cast gives null for any object that is not EquipmentBaseData, and the node
            // then does nothing.
            var equip = flow.GetValue<Object>(Equip) as EquipmentBaseData;
            if (troop == null || null == equip)
            {
                return;
            }
            // A one-item list, because the shared static methods work on lists.
            var list = new List<EquipmentBaseDataWrapper>();
            var wrap = new EquipmentBaseDataWrapper()
            {
                BaseData = equip,
            };
            if (useCustom)
            {
                // For example, HP 50 and Attack 10 here make this slot count as +50 HP and +10
                // attack whatever the item itself carries. Ports left at their defaults count as
                // zero.
                wrap.CustomData = new EquipEffectData()
                {
                    Attack = flow.GetValue<int>(Attack),
                    HP = flow.GetValue<int>(HP),
                    KnockDown = flow.GetValue<float>(KnockDown),
                    KnockDownResist = flow.GetValue<float>(KnockDownResist)
                };
            }

            list.Add(wrap);

            // The change is applied locally first and then sent out, with the same list and flags
            // on both sides.
            UpdateTroopEquipment(troop, list, isUpdateHero, isUpdateUnits);
            OtherClientsUpdateEquipment(troop, list, isUpdateHero, isUpdateUnits);
        }

        public static void OtherClientsUpdateEquipment(Troop t, List<EquipmentBaseDataWrapper> listEquip, bool updateHero, bool updateUnits, bool appearanceOnly = false)
        {
            // In single player there are no other clients, and the local call has already done all
            // the work.
            if (Singleton<SWSNetworkManager>.shared.IsSinglePlayer)
            {
                return;
            }

            // RpcTarget.Others excludes the sender, so this client, which has already updated
            // itself, is not updated twice.
            t.PunOthersClientUpdateEquip(listEquip, updateHero, updateUnits, RpcTarget.Others, appearanceOnly);
        }

        /// <summary>
        /// Writes the equipment into the troop's save data, refreshes every unit's appearance, then
        /// adds the stat change to each unit unless appearanceOnly is set. Hero units get the hero
        /// change, all other units get the unit change.
        /// </summary>
        public static void UpdateTroopEquipment(Troop t, List<EquipmentBaseDataWrapper> listEquip, bool updateHero, bool updateUnits, bool appearanceOnly = false)
        {
            if (null == t)
            {
                return;
            }

            if (null == t.Data)
            {
                //Data预设未必都有东西
                t.Data = ScriptableObject.CreateInstance<TroopData>();
            }

            if (t.Data.TheHeroSaveData == null)
            {
                //Data预设未必都有东西
                t.Data.TheHeroSaveData = new HeroSaveData();
            }

            var heroSave = t.Data.TheHeroSaveData;

            // An existing UnitType is never overwritten, and a troop with no units leaves it
            // empty.
            if (string.IsNullOrEmpty(heroSave.UnitType) && t.Units.Count > 0)
            {
                //为空说明没有保存自定义的兵种
                heroSave.UnitType = t.Units[0].TroopUnitKey;//给种族赋予初始值
            }

            // Each effect stays null when its flag is false, and UpdateUnitData then skips those
            // units. So with only updateHero set, no non-hero's stats change.
            EquipEffectData heroEffect = null;
            EquipEffectData unitEffect = null;
            if (updateHero)
            {
                UpdateEquipList(heroSave.HeroAppearanceSlotSaveDatas, listEquip, out heroEffect);
            }

            if (updateUnits)
            {
                UpdateEquipList(heroSave.UnitAppearanceSlotSaveDatas, listEquip, out unitEffect);
            }

            // Runs for every unit whatever the two flags are.
            for (int i = 0; i < t.Units.Count; i++)
            {
                t.Units[i].UpdateUnitEquipmentAppearance();
            }

            // With appearanceOnly the slot lists are still rewritten, so a later stat update takes
            // its "before" totals from these new slots.
            if (appearanceOnly)
            {
                return;
            }

            for (int i = 0; i < t.Units.Count; i++)
            {
                var unit = t.Units[i];
                if (unit.IsHero)
                {
                    UpdateUnitData(unit, heroEffect);
                }
                else
                {
                    UpdateUnitData(unit, unitEffect);
                }
            }
        }

        /// <summary>
        /// Adds a delta and does not set totals, so calling it twice with the same effect applies
        /// the change twice. Null effects, null units and dead units are skipped.
        /// </summary>
        public static void UpdateUnitData(TroopUnit u, EquipEffectData effect)
        {
            if (effect == null || null == u || !u.IsUnitAlive)
            {
                return;
            }

            //attack
            u.DefaultDamage += effect.Attack;
            //updateKnockdown
            u.KnockDownRatio += effect.KnockDown;
            //UpdateHP
            u.Health.MaxHP += effect.HP;
            // Only a gain raises current HP. For example, MaxHP 100 and HP 80 with +20 give
            // 120/100, while -30 gives MaxHP 70 and leaves HP at 80 until the clamp below.
            if (effect.HP > 0)
            {
                u.Health.HP += effect.HP;
            }
            // Keeps HP within 0..MaxHP. In the -30 example HP drops from 80 to 70.
            u.Health.HP = Mathf.Clamp(u.Health.HP, 0, u.Health.MaxHP);
            //updateKnockdownResistance
            u.ResistranceKnockDownRatio += effect.KnockDownResist;
        }

        /// <summary>
        /// Returns a difference, not a total. For example, an attack total of 10 before and 15
        /// after gives effect.Attack 5. A null or empty listEquip leaves the list unchanged and
        /// returns an all-zero effect.
        /// </summary>
        public static void UpdateEquipList(List<EquipmentHeroSlotSaveData> list, List<EquipmentBaseDataWrapper> listEquip, out EquipEffectData effect)
        {

            if (listEquip == null || listEquip.Count == 0)
            {
                effect = new EquipEffectData();
                return;
            }
            // The old totals are taken before any slot is removed or added, so they describe the
            // list as it was.
            CollectEquipEffect(list, out EquipEffectData oldEffect);


            foreach (var wrap in listEquip)
            {
                EquipmentHeroSlotSaveData equipInfo = null;
                var equip = wrap.BaseData;
                // Every new slot gets a count of 1.
                equipInfo = new EquipmentHeroSlotSaveData(equip, equip.SlotNumber, 1);
                equipInfo.CustomData = wrap.CustomData;

                // Walks backwards so that RemoveAt only shifts entries that have already been
                // checked.
                for (int i = list.Count - 1; i >= 0; i--)
                {
                    EquipmentHeroSlotSaveData slotData = list[i];
                    // Only slots with placeholder data can be replaced; the others always stay.
                    if (!slotData.PlaceHolderDatas.IsNullOrEmpty())
                    {
                        var holder = CurrentBaseT<EquipmentInventoryMgr>.current.FindEquipment(slotData.EquipmentID);
                        if (null != holder && null != holder.Type)
                        {
                            var unioned = holder.Type.Union(equip.Type);
                            // A union shorter than the two lists together means the types overlap.
                            // For example, [Weapon] and [Weapon] union to one entry, and 1 < 2.
                            if (unioned.ToList().Count < holder.Type.Count + equip.Type.Count)
                            {
                                // When both items are armor, different ArmorTypes are kept side by
                                // side and the same ArmorType is removed. Any other overlap is
                                // removed below.
                                if (holder is EquipmentArmorData ah)
                                {
                                    if (equip is EquipmentArmorData ea)
                                    {
                                        if (ah.ArmorType != ea.ArmorType)
                                        {
                                            continue;
                                        }
                                        else
                                        {
                                            list.RemoveAt(i);
                                            continue;
                                        }
                                    }
                                }
                                list.RemoveAt(i);

                            }
                        }
                    }
                }

                // The new item is added whether or not anything was removed.
                list.Add(equipInfo);
            }
            CollectEquipEffect(list, out EquipEffectData newEffect);

            // Subtracting the old totals turns the new totals into the delta that UpdateUnitData
            // adds.
            newEffect.Attack -= oldEffect.Attack;
            newEffect.KnockDown -= oldEffect.KnockDown;
            newEffect.HP -= oldEffect.HP;
            newEffect.KnockDownResist -= oldEffect.KnockDownResist;
            effect = newEffect;
        }


        /// <summary>
        /// Totals the stats of every slot. A slot with CustomData uses only that; otherwise the
        /// item found by EquipmentID counts by its type. A slot with neither adds nothing.
        /// </summary>
        public static void CollectEquipEffect(List<EquipmentHeroSlotSaveData> list, out EquipEffectData effect)
        {
            effect = new EquipEffectData();
            float attack = 0;
            float knockDown = 0;
            int hp = 0;
            float knockResist = 0;
            Dictionary<string, int> siegeWeaponDataDic = new Dictionary<string, int>();

            foreach (var e in list)
            {
                var equip = CurrentBaseT<EquipmentInventoryMgr>.current.FindEquipment(e.EquipmentID);

                if (e.CustomData != null)
                {
                    attack += e.CustomData.Attack;
                    hp += e.CustomData.HP;
                    knockDown += e.CustomData.KnockDown;
                    knockResist += e.CustomData.KnockDownResist;
                }
                else if (null != equip)
                {
                    // Only the first entry of the item's Type list decides how it counts.
                    switch (equip.Type[0])
                    {
                        // Mounts and accessories add no stats here.
                        case EquipmentBase.EquipmentType.Mount:
                            {
                                break;
                            }
                        case EquipmentBase.EquipmentType.Accessory:
                            {
                                break;
                            }
                        case EquipmentBase.EquipmentType.Weapon:
                            {
                                var weapon = equip as IEquipmentWeapon;
                                // Weapons give the largest value, not a sum. Weapons of 8 and 12
                                // give attack 12, compared against a running total that may
                                // already include CustomData.
                                attack = weapon.WeaponDamage > attack ? weapon.WeaponDamage : attack;
                                knockDown = weapon.WeaponKnockDownPower > knockDown ? weapon.WeaponKnockDownPower : knockDown;
                                break;
                            }
                        case EquipmentBase.EquipmentType.Armor:
                            {
                                var armor = equip as IEquipmentArmor;
                                // Armor and shields add up. Two pieces of +20 HP give +40.
                                hp += armor.HealthIncrease;
                                knockResist += armor.KnockDownResistEnhanced;
                                break;
                            }
                        case EquipmentBase.EquipmentType.SiegeWeapon:
                            {
                                var siegeWeapon = equip as IEquipmentSiegeWeapon;
                                if (siegeWeaponDataDic.ContainsKey(siegeWeapon.SiegeWeaponAbility.name))
                                {
                                    siegeWeaponDataDic[siegeWeapon.SiegeWeaponAbility.name] += e.EquipmentCount;
                                }
                                else
                                {
                                    siegeWeaponDataDic.Add(siegeWeapon.SiegeWeaponAbility.name, e.EquipmentCount);
                                }
                                break;
                            }
                        case EquipmentBase.EquipmentType.Shield:
                            {
                                var shield = equip as IEquipmentShield;
                                hp += shield.HealthIncrease;
                                knockResist += shield.KnockDownResistEnhanced;
                                break;
                            }
                        // Any other type adds nothing and only logs an error.
                        default:
                            Debug.LogError("Undefine Equipment Type, EqupmentName: " + equip.EquipmentName);
                            break;
                    }
                }
            }

            effect.Attack = attack;
            effect.KnockDown = knockDown;
            effect.HP = hp;
            effect.KnockDownResist = knockResist;
        }

        /// <summary>
        /// Converts saved slots back into wrappers with no custom stats. Null entries and IDs that
        /// do not resolve to an EquipmentBaseData are dropped, and a null list gives an empty,
        /// non-null result.
        /// </summary>
        public static void CollectEquipWrap(List<EquipmentHeroSlotSaveData> list, out List<EquipmentBaseDataWrapper> wrapper)
        {
            var temp = new List<EquipmentBaseDataWrapper>();
            if (list != null)
            {
                foreach (var item in list)
                {
                    if (item != null)
                    {
                        temp.Add(new EquipmentBaseDataWrapper()
                        {
                            BaseData = CurrentBaseT<EquipmentInventoryMgr>.current.FindEquipment(item.EquipmentID) as EquipmentBaseData,
                            CustomData = null
                        });
                    }

                }
            }
            temp.RemoveAll(i => i.BaseData == null);
            wrapper = temp;
        }
    }

    /// <summary>
    /// Holds either slot totals or the delta between two totals. The ProtoMember numbers identify
    /// the fields in serialized data, so they must stay stable.
    /// </summary>
    [ProtoBuf.ProtoContract]
    public class EquipEffectData
    {
        [ProtoBuf.ProtoMember(1)]
        public float Attack;

        [ProtoBuf.ProtoMember(2)]
        public float KnockDown;

        [ProtoBuf.ProtoMember(3)]
        public int HP;

        [ProtoBuf.ProtoMember(4)]
        public float KnockDownResist;
    }

    /// <summary>
    /// Pairs an item with optional stats. When CustomData is set, it replaces the item's own stats
    /// in CollectEquipEffect.
    /// </summary>
    public class EquipmentBaseDataWrapper
    {
        public EquipmentBaseData BaseData;
        public EquipEffectData CustomData;
    }

    /// <summary>
    /// Like the single-item node, but takes several items with no custom stats and can limit the
    /// update to appearance.
    /// </summary>
    [UnitCategory("部队")]
    [UnitTitle("(Set) 部队更新装备（数组）")]
    [UnitSubtitle("部队更新装备(数组)")]
    [IconType(typeof(Unity.VisualScripting.IUnit))]
    public class BoltTroopUpdateEquipmentArray : BoltCustomSimpleUnit
    {
        [DoNotSerialize]
        [PortLable("部队(Troop)")]
        public ValueInput Troop; //读入Troop数据

        [DoNotSerialize]
        [PortLable("装备(array)")]
        public ValueInput ArrayEquip;

        [DoNotSerialize]
        [PortLable("是否更新英雄(bool)")]
        public ValueInput UpdateHero;

        [DoNotSerialize]
        [PortLable("是否更新普通单位(bool)")]
        public ValueInput UpdateUnits;

        [DoNotSerialize]
        [PortLable("仅更新外观(bool)")]
        public ValueInput AppearanceOnly;

        [DoNotSerialize]
        [PortLable("部队(Troop)")]
        public ValueOutput TroopOutput;

        protected override void CustomDefinition()
        {
            Troop = ValueInput<Troop>("Troop", null);
            ArrayEquip = ValueInput<LORVIRA.Equipment.EquipmentBaseData[]>("ArrayEquip", null);
            UpdateHero = ValueInput<bool>("UpdateHero", false);
            UpdateUnits = ValueInput<bool>("UpdateUnits", false);
            AppearanceOnly = ValueInput<bool>("AppearanceOnly", false);

            TroopOutput = ValueOutput<Troop>("TroopOutput", (flow) => { return BoltUtil.GetTroop(flow, Troop); });
        }

        protected override void DoAction(Flow flow)
        {
            var troop = BoltUtil.GetTroop(flow, Troop);
            bool isUpdateHero = flow.GetValue<bool>(UpdateHero);
            bool isUpdateUnits = flow.GetValue<bool>(UpdateUnits);
            bool onlyAppearance = flow.GetValue<bool>(AppearanceOnly);
            var equip = flow.GetValue<EquipmentBaseData[]>(ArrayEquip);
            // A null or empty array ends the node before anything is written or sent.
            if (troop == null || null == equip || (equip.Length == 0))
            {
                return;
            }
            //FYI: 此时equip没有CustomData
            var wrapperList = new List<EquipmentBaseDataWrapper>();
            foreach (var item in equip)
            {
                //FYI: 此时equip没有CustomData
                wrapperList.Add(new EquipmentBaseDataWrapper()
                {
                    BaseData = item,
                    CustomData = null
                });
            }

            // With AppearanceOnly the slots and looks change here and on the other clients, the stats do not.
            BoltTroopUpdateEquipment.UpdateTroopEquipment(troop, wrapperList, isUpdateHero, isUpdateUnits, onlyAppearance);
            // Sends the same list and appearanceOnly flag, so the other clients make the same
            // choice about stats.
            BoltTroopUpdateEquipment.OtherClientsUpdateEquipment(troop, wrapperList, isUpdateHero, isUpdateUnits, onlyAppearance);
        }
    }
}
