/*
 * Dresses a unit or a preview model in the equipment recorded in a hero's save data. Both public
 * methods first call GetEquipmentListWithAppearanceData. It puts appearance-slot items ahead of
 * regular equipment and drops any regular item whose first type an appearance item already covers.
 * GetApperanceObjectFromEquipmentData then resolves each item to a prefab that matches the unit
 * type. Each prefab is instantiated as a temporary template, and its
 * EquipmentAppearanceUnit.WearAsPrototype copies it onto the target's matching attachment points
 * before the template is destroyed. The preview path also flags items that the compare data lacks,
 * so they are shown with a color tint.
 */
using System.Collections.Generic;
using UnityEngine;
using Mivador.Unit;
using Mivador;
using LORVIRA;

namespace LORVIRA.Equipment
{
    /// <summary>
    /// 装备外观Mgr
    /// </summary>
    public class EquipmentAppearanceMgr : CurrentBaseT<EquipmentAppearanceMgr>
    {
        /// <summary>
        /// 为单位穿戴存档上的装备
        /// </summary>
        public void UpdateUnitEquipmentAppearance(TroopUnit target_unit)
        {
            // The parent troop's custom skin is applied before the liveness check, so even a dead
            // unit gets the skin. Any exception thrown here is swallowed, so equipment dressing
            // still goes ahead.
            try
            {
                if (null != target_unit && null != target_unit.ParentTroop)
                {
                    UnitDamageTextureController unit_dmg_tex = target_unit.dmgTexController;
                    if (null != unit_dmg_tex)
                    {
                        unit_dmg_tex.ChangeCustomSkin(target_unit.ParentTroop.CustomSkin);
                    }
                }
            }
            catch
            {
            }


            // Only living units whose troop carries hero save data are dressed; the skin step
            // above has already run either way.
            if (null == target_unit || !target_unit.IsUnitAlive)
            {
                return;
            }

            Troop target_unit_troop = target_unit.ParentTroop;

            if (null == target_unit_troop || null == target_unit_troop.Data || null == target_unit_troop.Data.TheHeroSaveData)
            {
                return;
            }

            HeroSaveData hero_data = target_unit_troop.Data.TheHeroSaveData;
            List<GameObject> list_equipment_object = new List<GameObject>();
            List<EquipmentAppearanceUnit> equipment_appearance_unit_base_list = new List<EquipmentAppearanceUnit>();

            List<IEquipmentBase> equipment_datas = new List<IEquipmentBase>();
            // The list is ordered: appearance items come first, then regular items whose first
            // type no appearance item already covers.
            equipment_datas.AddRange(GetEquipmentListWithAppearanceData(target_unit_troop.Data.TheHeroSaveData,target_unit.IsHero));
            foreach (IEquipmentBase equipment_data in equipment_datas)
            {
                // The unit type comes from the save data's UnitType key, and target_unit.IsHero
                // selects the hero-specific prefab when one is set.
                GameObject appearance_object = GetApperanceObjectFromEquipmentData(HeroKeys.GetTypeByKey(hero_data.UnitType),target_unit.IsHero,equipment_data);

                if(null == appearance_object)
                {
                    continue;
                }

                GameObject instantiate_object = GameObject.Instantiate(appearance_object);
                if (null == instantiate_object)
                {
                    continue;
                }

                
                EquipmentAppearanceUnit appearance_unit = instantiate_object.GetComponent<EquipmentAppearanceUnit>();

                if (null == appearance_unit)
                {
                    continue;
                }

                list_equipment_object.Add(instantiate_object);
                equipment_appearance_unit_base_list.Add(appearance_unit);
            }


            // Wearing starts only after every template is built, and runs in list order.
            // WearAsPrototype clones each template onto every matching attachment point and also
            // calls Destroy on the template itself.
            foreach(EquipmentAppearanceUnit target_unit_appearance_unit in equipment_appearance_unit_base_list)
            {
                target_unit_appearance_unit.WearAsPrototype(target_unit,target_unit.gameObject);
            }

            // Unity defers Destroy to the end of the frame, so templates that WearAsPrototype has
            // already passed to Destroy still pass this null check. Their drop components are
            // disabled and set to ignore a null troop unit before the object goes.
            foreach (EquipmentAppearanceUnit destroy_item in equipment_appearance_unit_base_list)
            {
                if(null != destroy_item)
                {
                    /***销毁模型前先移除掉落***/
                    foreach (TroopUnitDropItemsAfterDeath dropItemAfterDeath in destroy_item.DropItemAfterDeathList)
                    {
                        dropItemAfterDeath.IgnoreNullTroopUnit = true;
                        dropItemAfterDeath.enabled = false;
                    }
                    GameObject.Destroy(destroy_item.gameObject);
                }
            }
        }

        /// <summary>
        /// 为指定预览角色穿戴装备数据中的装备
        /// </summary>
        /// <param name="is_hero">装备穿戴对象是英雄</param>
        public void UpdatePreviewEquipmentAppearance(GameObject preview_object, HeroSaveData hero_data, bool is_hero, HeroSaveData compare_hero_data=null)
        {
            // Same flow as UpdateUnitEquipmentAppearance, but against a bare preview object with
            // no TroopUnit. is_hero chooses between the hero and unit appearance slots and decides
            // whether hero-specific prefabs are used.
            if(null == preview_object || null == hero_data)
            {
                return;
            }

            List<GameObject> list_equipment_object = new List<GameObject>();
            List<EquipmentAppearanceUnit> equipment_appearance_unit_base_list = new List<EquipmentAppearanceUnit>();
            // This list stays index-aligned with equipment_appearance_unit_base_list: one flag is
            // added for each template that is kept, so entry i is the tint for unit i.
            List<bool> list_equipment_appearance_color_tints = new List<bool>();

            List<IEquipmentBase> equipment_datas = new List<IEquipmentBase>();
            equipment_datas.AddRange(GetEquipmentListWithAppearanceData(hero_data,is_hero));
            foreach (IEquipmentBase equipment_data in equipment_datas)
            {
                GameObject appearance_object = GetApperanceObjectFromEquipmentData(HeroKeys.GetTypeByKey(hero_data.UnitType), is_hero, equipment_data);

                if (null == appearance_object)
                {
                    continue;
                }

                GameObject instantiate_object = GameObject.Instantiate(appearance_object);
                if (null == instantiate_object)
                {
                    continue;
                }


                EquipmentAppearanceUnit appearance_unit = instantiate_object.GetComponent<EquipmentAppearanceUnit>();

                if (null == appearance_unit)
                {
                    continue;
                }

                list_equipment_object.Add(instantiate_object);
                equipment_appearance_unit_base_list.Add(appearance_unit);

                // Without compare data nothing is tinted.
                if(null == compare_hero_data)
                {
                    list_equipment_appearance_color_tints.Add(false);
                }
                else
                {
                    // An item is tinted only when its ID appears in neither the compare data's
                    // appearance slots (the hero or unit list, per is_hero) nor its regular
                    // equipment slots. Example: the preview shows helmet ID H1. If the compare
                    // data equips H1 in any slot, the flag ends false; if no slot holds H1, it
                    // stays true.
                    bool color_tint = true;

                    List<EquipmentHeroSlotSaveData> compare_display_equipment_datas = new List<EquipmentHeroSlotSaveData>();
                    if(is_hero)
                    {
                        compare_display_equipment_datas.AddRange(compare_hero_data.HeroAppearanceSlotSaveDatas);
                    }
                    else
                    {
                        compare_display_equipment_datas.AddRange(compare_hero_data.UnitAppearanceSlotSaveDatas);
                    }

                    foreach(EquipmentHeroSlotSaveData compare_display_equipment_data in compare_display_equipment_datas)
                    {
                        if(compare_display_equipment_data.EquipmentID == equipment_data.EquipmentID)
                        {
                            color_tint = false;
                            break;
                        }
                    }

                    if(color_tint)
                    {
                        foreach (EquipmentHeroSlotSaveData compare_equipment_data in compare_hero_data.EquipmentSlotSaveDatas)
                        {
                            if(equipment_data.EquipmentID == compare_equipment_data.EquipmentID)
                            {
                                color_tint = false;
                                break;
                            }
                        }
                    }
                    
                    list_equipment_appearance_color_tints.Add(color_tint);
                }
            }

            /***模型替换***/
            for (int i = 0; i < equipment_appearance_unit_base_list.Count; i++)
            {
                // Passing a null troop unit and is_preview true makes WearAsPrototype disable the
                // copies' drop components; the tint flag takes effect only on copies that end up
                // active.
                equipment_appearance_unit_base_list[i].WearAsPrototype(null,preview_object,true, list_equipment_appearance_color_tints[i]);
            }

            /***释放操作***/
            foreach (GameObject equip_object in list_equipment_object)
            {
                // Releases every template instance, including those WearAsPrototype has already
                // queued for destruction.
                if (null != equip_object)
                {
                    GameObject.Destroy(equip_object);
                }
            }
        }

        protected GameObject GetApperanceObjectFromEquipmentData(HeroKeys.HeroType hero_type,bool is_hero_unit, IEquipmentBase equipment_data)
        {
            // Returns the prefab of the first appearance entry whose UnitType equals hero_type.
            // When no entry matches, the last Undefine entry seen serves as the fallback. In both
            // cases a hero gets HeroModelPrefab when it is set, otherwise ModelPrefab. Example:
            // with entries [Undefine→A, Archer→B], an Archer gets B and any other type gets A. A
            // matched entry that has no prefab yields null rather than the fallback.
            if (null == equipment_data)
            {
                return null;
            }

            GameObject common_prefab = null;
            GameObject org_prefab = null;
            bool find_org_prefab = false;
            foreach (EquipmentBase.Equipment3DAppearanceData appearance_data in equipment_data.AppearanceDatas)
            {
                if (appearance_data.UnitType == hero_type)
                {
                    org_prefab = is_hero_unit && null!=appearance_data.HeroModelPrefab ? appearance_data.HeroModelPrefab:appearance_data.ModelPrefab;
                    find_org_prefab = true;
                    break;
                }

                if (HeroKeys.HeroType.Undefine == appearance_data.UnitType)
                {
                    common_prefab = is_hero_unit && null != appearance_data.HeroModelPrefab ? appearance_data.HeroModelPrefab : appearance_data.ModelPrefab;
                }
            }

            if (!find_org_prefab)
            {
                return common_prefab;
            }

            return org_prefab;
        }


        protected List<IEquipmentBase> GetEquipmentListWithAppearanceData(HeroSaveData hero_data,bool is_hero)
        {
            // Builds the list of items to show on the model: items found in the hero or unit
            // appearance slots come first, followed by regular equipment that they do not hide.
            List<IEquipmentBase> equipment_slot_datas = new List<IEquipmentBase>();

            /****外观装备****/
            List<IEquipmentBase> appearance_slot_datas = new List<IEquipmentBase>();

            /****英雄用外观装备，否则单位用外观装备****/
            if(is_hero)
            {
                foreach (EquipmentHeroSlotSaveData hero_equipment_data in hero_data.HeroAppearanceSlotSaveDatas)
                {
                    // FindEquipment results that are null are skipped, so Type[0] below only sees
                    // found equipment.
                    IEquipmentBase find_equipment = EquipmentInventoryMgr.current.FindEquipment(hero_equipment_data.EquipmentID);
                    if (null != find_equipment) appearance_slot_datas.Add(find_equipment);
                }
            }
            else
            {
                foreach (EquipmentHeroSlotSaveData unit_equipment_data in hero_data.UnitAppearanceSlotSaveDatas)
                {
                    IEquipmentBase find_equipment = EquipmentInventoryMgr.current.FindEquipment(unit_equipment_data.EquipmentID);
                    if (null != find_equipment) appearance_slot_datas.Add(find_equipment);
                }
            }
            
            /***优先添加外观装备***/
            equipment_slot_datas.AddRange(appearance_slot_datas);

            /***在顺位添加正式装备***/
            foreach (EquipmentHeroSlotSaveData equipment_data in hero_data.EquipmentSlotSaveDatas)
            {
                // Regular slots whose ID is not found in the inventory are skipped.
                IEquipmentBase find_equipment = EquipmentInventoryMgr.current.FindEquipment(equipment_data.EquipmentID);
                if (null == find_equipment) continue;
                bool ignore = false;
                foreach (IEquipmentBase appearance_equipment_data in appearance_slot_datas)
                {
                    // Only the first entry of each Type list is compared, so an appearance item
                    // hides every regular item with the same primary type. Example: an appearance
                    // item whose Type[0] is Armor hides every regular item that also lists Armor
                    // first, while an item that lists Weapon first still shows.
                    if (appearance_equipment_data.Type[0] == find_equipment.Type[0])
                    {
                        ignore = true;
                        break;
                    }
                }

                if(!ignore)
                {
                    equipment_slot_datas.Add(find_equipment);
                }
                
            }

            return equipment_slot_datas;
        }
    }
}
