/*
 * An ability that, when triggered, sets the stop flag on its assigned tent function. If the
 * triggering troop is the one currently selected, it also asks the troop manager to deselect it as
 * an active skill cast.
 */
namespace Mivador.Unit
{
    /// <summary>
    /// AbilityExitTent 類別是 TroopAbilityBase 的子類別，用於實現角色退出帳篷的技能。
    /// 當角色觸發此技能時，帳篷功能會停止，並退出帳篷。
    /// </summary>
    public class AbilityExitTent : TroopAbilityBase
    {
        /// <summary>
        /// 帳篷功能的引用。
        /// </summary>
        public TroopUnitBuildingFunction_TentBase TentFunction;

        /// <summary>
        /// 角色技能的描述。
        /// </summary>
        public override string Description { get; set; }
        public Troop parentTroop;
        /// <summary>
        /// 當技能被觸發時執行的方法。在這個方法中，帳篷功能會停止，並退出帳篷。
        /// </summary>
        /// <param name="t">觸發技能的角色單位。</param>
        public override void OnTrigger(Troop t)
        {
            TentFunction.stopTentFlag = true;
            // Other troops skip deselection, so triggering from an unselected troop leaves the
            // current selection unchanged.
            if (Singleton<TroopMgr>.shared.TroopSelected == t)
            {
                Singleton<TroopMgr>.shared.DeselectTroopBasedOnInteractionMode(Singleton<TroopMgr>.shared.TroopSelected, TroopMgr.WhoWannaDeselectTroopEnum.CastingSkill_Active);
            }


        }
    }
}
