using System.Collections.Generic;
using UnityEngine;
using Mivador.Unit;

public class PlayerProtectionTargetList : Mivador.CurrentBaseT<PlayerProtectionTargetList>
{
    [Header("玩家需要守护的目标")]
    public List<TroopUnit> ListTargets = new List<TroopUnit>();

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Iterates backwards so RemoveAt does not shift entries that are still to be visited.
        for (int i = ListTargets.Count - 1; i >= 0; i--)
        {
            TroopUnit tgt = ListTargets[i];
            // Unity's null check also catches destroyed units, not only unassigned slots.
            if(tgt == null || !tgt.IsUnitAlive)
            {
                ListTargets.RemoveAt(i);
            }
        }
    }
}
