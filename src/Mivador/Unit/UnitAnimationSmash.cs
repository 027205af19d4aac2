/*
 * Spawns a smash effect at a spawn transform, parented to this object's parent. Unless the bypass
 * flag is set, ShowSmash first needs the owning troop unit to hold a smash ability record that is
 * still within its effect duration and under its hit limit. For the two-handed hammer unit the
 * effect is spawned only on the view in charge, which then calls the unit's possess-attack method.
 * AlwaysShowSmash skips every check.
 */
using UnityEngine;

namespace Mivador.Unit
{
	public class UnitAnimationSmash : MonoBehaviour
	{
		public GameObject SmashEffectPrefab;
		public Transform T_SpawnPos;

		TroopUnit m_selfTU;

		public bool ShowEvenWithoutAbilityTwoHandedHammerSmash;

		private void Awake()
		{
			// The troop unit is looked up once on this object or its parents.
			m_selfTU = GetComponentInParent<TroopUnit>();
		}

		public void ShowSmash()
		{
			if(!ShowEvenWithoutAbilityTwoHandedHammerSmash)
			{
	            var data = m_selfTU.itemInfo.GetProperty<AbilityTwoHandedHammerSmash.Data>("KeyAbilityTwoHandedHammerSmash");
				if(data == null)
					return;
				if((Time.time-data.StartTime) >= data.EffectDuration)
					return;
				if(data.RuntimeHitCount >= data.MaxHitCount)
					return;
			}

			// Any exception from spawning or from the hammer call is swallowed, so the effect is
			// simply not shown.
			try
			{
				if(m_selfTU is TroopUnitTwoHandedHammer)
				{
					if(m_selfTU.InChargeOfThisView)
					{
						Instantiate(SmashEffectPrefab, T_SpawnPos.position, T_SpawnPos.rotation, this.transform.parent);
						(m_selfTU as TroopUnitTwoHandedHammer).PunHammerPossessAttack_OthersJustShowSmashAnimation();
					}
				}
				else
				{
	                Instantiate(SmashEffectPrefab, T_SpawnPos.position, T_SpawnPos.rotation, this.transform.parent);
	            }
			}
			catch
			{

			}
		}

		public void AlwaysShowSmash()
		{
	        Instantiate(SmashEffectPrefab, T_SpawnPos.position, T_SpawnPos.rotation, this.transform.parent);
	    }
	}
}
