/*
 * Market goods that sell a siege weapon, granted to a troop as a stackable ability. Display text
 * and icon come from TargetEquipment, falling back to the base class when none is set. CheckValid
 * decides whether a troop may buy: it looks up the weapon's ability through AbilityMgr and
 * compares the troop's stack count with MaxStackNumber. GetItem repeats the lookup to add the
 * ability or raise its count, then records the purchase level.
 */
using LORVIRA.Equipment;
using UnityEngine;

namespace Mivador
{
    [CreateAssetMenu(menuName = "Market/装备(攻城器械)", fileName = "New Equipment")]
    public class MarketGoodsEquipmentItem : MarketGoodsItemBase
    {
        public EquipmentSiegeWeaponData TargetEquipment;

        public override string GetTitle()
        {
            if (TargetEquipment != null)
            {
                return TargetEquipment.EquipmentName;
            }
            return base.GetTitle();
        }
        public override string GetDescription()
        {
            if (TargetEquipment != null)
            {
                return TargetEquipment.Description;
            }
            return base.GetDescription();
        }

        public override Sprite GetIcon()
        {
            if (TargetEquipment != null)
            {
                return TargetEquipment.Icon;
            }
            return base.GetIcon();
        }

        public override EnumGoodsValidStatus CheckValid( Mivador.Unit.Troop t )
        {
            if( t == null )
            {
                return EnumGoodsValidStatus.OTHER;
            }
            bool isValid = true;
            // Despite the name, true means there is room for another stack. It stays true when the
            // troop lacks the ability or the weapon has no stack limit.
            bool exceedQuantity = true;
            int targetStackedNumber = TargetEquipment.MaxStackNumber;

            // Only the first entry of Type is checked; other equipment types go straight to VALID.
            if( TargetEquipment.Type[0] == LORVIRA.Equipment.EquipmentBase.EquipmentType.SiegeWeapon )
            {
                if( t.Data!=null )
                {
                    if( t.Data.TheHeroSaveData != null )
                    {
                        // A troop without hero save data keeps isValid true.
                        isValid = t.Data.TheHeroSaveData.EnableConstruct;
                    }
                    if( targetStackedNumber > 0 )
                    {
                        var targetAbility = TargetEquipment.SiegeWeaponAbility.name;
                        Mivador.Unit.TroopAbilityBase res = Mivador.Unit.AbilityMgr.current.AbilityByName( targetAbility );
                        if( res != null )
                        {
                            Mivador.Unit.ITroopAbility ability = t.GetAbility( res.AbilityID );
                            if( ability != null )
                            {
                                // Example: MaxStackNumber 3 and Count 3 gives false, so
                                // CAPACITY_FULL is returned.
                                exceedQuantity = ability.Count < targetStackedNumber;
                            }
                        }
                        else
                        {
                            Debug.LogError( "Ability: failed to get " + targetAbility );
                        }
                    }
                }
            }
            // Construction permission is checked before capacity, so a troop that cannot construct
            // gets OTHER even when it is full.
            if( isValid == false )
            {
                return EnumGoodsValidStatus.OTHER;
            }
            if( exceedQuantity == false )
            {
                return EnumGoodsValidStatus.CAPACITY_FULL;
            }
            return EnumGoodsValidStatus.VALID;
        }

        public override void GetItem( Mivador.Unit.Troop t )
        {
            if(TargetEquipment == null )
            {
                return;
            }
            if (t == null)
            {
                return;
            }
            if (TargetEquipment.Type[0] == LORVIRA.Equipment.EquipmentBase.EquipmentType.SiegeWeapon)
            {
                var targetAbility = TargetEquipment.SiegeWeaponAbility.name;
                Mivador.Unit.TroopAbilityBase res = Mivador.Unit.AbilityMgr.current.AbilityByName( targetAbility );
                if( res != null )
                {
                    Mivador.Unit.ITroopAbility ability = t.GetAbility( res.AbilityID );
                    if( ability == null )
                    {
                        // The first purchase adds the ability at level 1 with one stack and a cap
                        // of MaxStackNumber.
                        var itemAbilityData = new Mivador.Unit.TroopData.TroopAbilityData()
                        {
                            Prefab = res.gameObject ,
                            Level = 1
                        };
                        var enableAbility = t.AddAbility( itemAbilityData );
                        enableAbility.MaxCount = TargetEquipment.MaxStackNumber;
                        enableAbility.Count = 1;
                    }
                    else
                    {
                        // GetItem does not check the stack cap itself; the limit is applied in
                        // CheckValid.
                        ability.Count += 1;
                    }
                    // Sent only when the ability lookup succeeds, telling listeners that the
                    // troop's abilities changed.
                    Share<MessageCenter>.shared.SendMessage("WM.UI.UPDATETROOPABILITY", t, null);
                }
                else
                {
                    Debug.LogError( "Ability: failed to get " + targetAbility );
                }
            }
            // Runs whenever the equipment and troop are non-null, even when the ability lookup
            // failed or the type is not a siege weapon.
            UpdateCurrentLevel( t );
        }
        
    }
}
