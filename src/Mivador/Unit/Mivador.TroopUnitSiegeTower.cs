/*
 * Gives a siege tower a ranged battle behaviour whose hooks are all empty, so its only per-frame
 * work is turning toward its troop or the troop's nearest target. A second class adds drawbridge
 * fields to the carrier platform.
 */
using System.Collections;
using UnityEngine;

namespace Mivador.Unit
{
	public class TroopUnitBattle_SiegeTower : TroopUnitBattleRange
	{
		public bool KeepFormation = false;

		/// <summary>
		/// When the unit is selected in the editor and has a valid target, draws a line from the
		/// troop to that target.
		/// </summary>
		private void OnDrawGizmosSelected()
		{
			if ( IsTargetValid )
			{
				Debug.DrawLine( TroopUnitReference.gameObject.transform.position , TargetSeeking.gameObject.transform.position );
			}
		}

		protected override void OnAwake()
		{
		}
		protected override void OnUnitCommonEvent( string eventName , object w , object l )
		{

		}
		protected override void AfterInit()
		{

		}
		private void Update()
		{
			// Turning needs both guards to pass: the unit must be initialised, and its troop must
			// report InChargeOfThisView.
			if ( false == IsInit() )
				return;

			if ( false == TroopUnitReference.InChargeOfThisView )
				return;


			// Facing is updated only while the navigation agent has no path; 720 is passed as the
			// turn argument.
			if ( Agent.hasPath == false )
			{
				LookAtTroopOrTroopNearestTarget( 720 );
			}
		}
		protected override void OnBattleMsg( string msg , object w , object l )
		{
		}


		protected IEnumerator CoBattleAttack()
		{
			yield return null;
		}
		protected override IEnumerator CoBattle()
		{
			yield return null;
		}
		protected override void OnUnitDeath( Vector3 velocity )
		{

		}
		protected override void OnUnitNavigation()
		{

		}
		protected override void OnUnitHit()
		{

		}

	}


	public class TroopUnitSiegeTower : TroopUnitCarrierPlatform
	{
		bool _bridgeFlag = false;
		/// <summary>
		/// The header labels this as the siege tower's drawbridge deploy cooldown; it defaults to
		/// 5.
		/// </summary>
		[Header( "攻城塔吊桥展开CD" )]
		public float BridgeCD = 5f;
		LORVIRA.LORVIRAEase _easeBridge = new LORVIRA.LORVIRAEase();


	}
}
