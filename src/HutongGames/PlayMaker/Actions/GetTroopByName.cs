/*
 * Finds the first troop whose readable name and group name match the given filters and stores its
 * GameObject. Troops are checked in the order TroopMgr.shared.AllTroops yields them, and an empty
 * filter matches anything. The output is cleared on entry, so no match, both filters empty, or an
 * exception leaves it null. The action finishes on its first update.
 */
namespace HutongGames.PlayMaker.Actions
{
    using Mivador.Unit;
    
    [ActionCategory(ActionCategory.Mandalore)]
    [Tooltip("通过名字获取部队, TroopName 和 TroopGroupName 可以为空， 但不能同时为空\n Access Troop by its name and group name.Either name or group name can be nil.")]
    public class GetTroopByName : FsmStateAction
    {
        public FsmString TroopName;
        public FsmString TroopGroupName;

        public FsmGameObject StoreValue; // 符合条件的部队

        public override void OnEnter()
        {
            if (!StoreValue.IsNone)
            {
                StoreValue.Value = null;
            }

            if( string.IsNullOrEmpty(TroopName.Value) && string.IsNullOrEmpty(TroopGroupName.Value) )
            {
                return;
            }

            try
            {
                Troop troop = null;

                foreach (var t in TroopMgr.shared.AllTroops)
                {
                    if (string.IsNullOrEmpty(TroopName.Value) || (TroopName.Value == t.TroopReadableName))
                    {
                        if (string.IsNullOrEmpty(TroopGroupName.Value) || (TroopGroupName.Value == t.TroopReadableGroupName))
                        {
                            troop = t;
                            // Stops at the first match, so with duplicate names the troop returned
                            // depends on the list order.
                            break;
                        }
                    }
                }

                if (!StoreValue.IsNone && troop!=null)
                {
                    StoreValue.Value = troop.gameObject;
                }
            }
            catch { }
        }

        public override void OnUpdate()
        {
            Finish();
        }
    }
}
