/*
 * Stores a unit's hit points as an integer. Awake copies the starting UnitHP into MaxHP and
 * OrgMaxHP. Damage and direct HP writes raise "Death" through the parent ItemInfo's EventHandler
 * only on the transition from alive to dead.
 */
using UnityEngine;

namespace Mivador.Unit
{
    public class UnitHealthDefault : MonoBehaviour, IUnitHealth
    {
        public int UnitHP = 100;

        protected void Awake()
        {
            MaxHP = OrgMaxHP = UnitHP;
        }

        bool IUnitHealth.IsUnitAlive { get { return UnitHP > 0; } }
        /// <summary>
        /// Ratio of current to maximum HP: 50 of 100 gives 0.5.
        /// </summary>
        float IUnitHealth.Percent { get { return UnitHP * 1f / MaxHP; } }

        public int OrgMaxHP { get; set; }
        public int MaxHP { get; set; }

        int IUnitHealth.HP { get => UnitHP; set
            {
                // Setting 30 HP to -5 raises Death once; setting 0 again while already at 0 raises
                // nothing.
                bool is_from_alive_to_dead = (UnitHP > 0 && value <= 0);
                UnitHP = value;
                if( is_from_alive_to_dead)
                {
					var ui = GetComponentInParent<ItemInfo>();
					if (ui != null)
					{
						var evtHandle = ui.UFCMgr["EventHandler"] as IUnitEventHandler;
						if (evtHandle != null)
						{
							evtHandle.OnEvent("Death", ui.gameObject, null);
						}
					}

				}
            } }

        /// <summary>
        /// Returns false and changes nothing when already dead. With 30 HP, damage 10 leaves 20,
        /// and damage 30 or more clamps HP to 0 and raises Death.
        /// </summary>
        bool IUnitHealth.TakeDamage(int damage)
        {
            if(UnitHP>0)
            {
                if(UnitHP - damage>0)
                {
                    UnitHP = UnitHP - damage;
                }
                else
                {
					UnitHP = 0;

					var ui = GetComponentInParent<ItemInfo>();
					if (ui != null)
					{
						var evtHandle = ui.UFCMgr["EventHandler"] as IUnitEventHandler;
						if (evtHandle != null)
						{
							evtHandle.OnEvent("Death", ui.gameObject, null);
						}
					}


				}
                return true;
            }
            else
            {
                return false;
            }

        }

        GameObject IUnitHealth.gameObject => gameObject;
    }
}
