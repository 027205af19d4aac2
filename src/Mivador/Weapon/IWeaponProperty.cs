/*
 * Mutable weapon hit values, bundled with a settable TroopUnit reference.
 */
using Mivador.Unit;

namespace Mivador.Weapon
{
	public interface IWeaponProperty
	{
		TroopUnit TU { get; set; }
		// 伤害数值
		float Damage { get; set; }
		// 击退距离
		float KnockBackDistance { get; set; }
		// 击退时长
		float KnockBackDuration { get; set; }
	}
}
