/*
 * Collects every troop whose readable name and readable group name match the given filters into a
 * GameObject array, where an empty filter matches any value. When both filters are empty, nothing
 * is searched. The array is cleared on entry, so an empty search or an exception leaves it null.
 * The action finishes on its first update.
 */
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
    using Mivador.Unit;
    using System.Collections.Generic;
    
    [ActionCategory(ActionCategory.Mandalore)]
    [Tooltip("通过名字获取所有符合条件的部队, TroopName 和 TroopGroupName 可以为空， 但不能同时为空\n Access all Troops whose name and group name match the specified value .Either name or group name can be nil.")]
    public class GetMultiTroopByName : FsmStateAction
    {
        public FsmString TroopName;
        public FsmString TroopGroupName;

        [ArrayEditor(VariableType.GameObject)]
        public FsmArray StoreValue; // 符合条件的部队。 new GameObject[ ]

        public override void OnEnter()
        {
            if (!StoreValue.IsNone)
            {
                // Cleared first so that results from a previous entry do not remain when this
                // search finds nothing or returns early.
                StoreValue.Values = null;
            }

            if (string.IsNullOrEmpty(TroopName.Value) && string.IsNullOrEmpty(TroopGroupName.Value))
            {
                return;
            }

            try
            {
                List<GameObject> result = new List<GameObject>();
                Troop troop = null; // 部队

                foreach (var t in TroopMgr.shared.AllTroops)
                {
                    // Example: name "A" with an empty group collects every troop named "A", in any
                    // group.
                    if (string.IsNullOrEmpty(TroopName.Value) || (TroopName.Value == t.TroopReadableName))
                    {
                        if (string.IsNullOrEmpty(TroopGroupName.Value) || (TroopGroupName.Value == t.TroopReadableGroupName))
                        {
                            troop = t;
                            if(troop != null && troop.gameObject != null )
                                result.Add( troop.gameObject );
                        }
                    }
                }

                // An empty result leaves the array null rather than a zero-length array.
                if (!StoreValue.IsNone && result.Count > 0)
                {
                    StoreValue.Values = result.ToArray();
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
