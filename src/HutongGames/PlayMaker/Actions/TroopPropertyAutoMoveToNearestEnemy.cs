/*
 * Adds or removes the troop's move-to-nearest-enemy property according to AuoMove and finishes
 * right away in OnEnter. When no troop is found, OnEnter returns early and the first update
 * finishes the state instead.
 */
namespace HutongGames.PlayMaker.Actions
{
	using Mivador.Unit;

	[ActionCategory(ActionCategory.Mandalore)]
	[Tooltip("设置部队是否自动向最近的敌人靠拢，即使敌人在雷达探索之外。\n If true, troop will automatically move towards the nearest enemy, even if it is out of the range of Radar ")]
	public class TroopPropertyAutoMoveToNearestEnemy : TroopPlayMakerBase
	{
		public FsmBool AuoMove;

		public override void OnEnter()
		{
            base.OnEnter();
            
			if(TroopSelected == null)
            {
				return; // 理应有Base检查部队为空并退出
            }

			if(AuoMove.Value)
            {
				TroopSelected.AddProperty(Mivador.Unit.Troop.MOVE_TO_NEAREST_ENEMY);
			}
			else
            {
				TroopSelected.RemoveProperty(Mivador.Unit.Troop.MOVE_TO_NEAREST_ENEMY);
			}

			Finish();
		}

		public override void OnUpdate()
		{
			if(TroopSelected == null)
            {
				Finish();
				return;
            }
		}
	}
}
