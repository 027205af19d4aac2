/*
 * When a troop's units are ready, adds a stun-duration property to every unit; EffectOnUnit
 * ignores both level arguments.
 */
using UnityEngine;

namespace Mivador.Unit
{
	public class AbilityIncreaseStunDuration : TroopAbilityPassiveBase
	{
		[Header("击倒目标单位时， 额外增加的击晕时间百分，范围 0-1")]
		public float StunningDuraion = 1;
		public const string KeyAbilityIncreaseStunDuration = "KeyAbilityIncreaseStunDuration";
		public override void OnTroopUnitsReady(Troop t)
		{
			base.OnTroopUnitsReady(t);
			if (t == null)
			{
				return;
			}
			foreach (var tu in t.Units)
			{
				EffectOnUnit(tu, 0);
			}
		}
		public override void EffectOnUnit(TroopUnit tu, int curLevel, int preLevel = -1)
		{
			tu.AddProperty(KeyAbilityIncreaseStunDuration, StunningDuraion);
		}
		protected override object[] GetDescriptionParams()
		{
			// StunningDuraion is a fraction, so a value of 0.5 shows as 50 in the description.
			return new object[] { StunningDuraion * 100};
		}
	}
}
