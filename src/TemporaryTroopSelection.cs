/*
 * On Awake, numbers its troop toggle items by list position. When destroyed, it stores the indices
 * of up to four checked toggles in a static list that outlives the object.
 */
using System.Collections.Generic;
using UnityEngine;

public class TemporaryTroopSelection : MonoBehaviour
{
    public static readonly List<int> Selections = new List<int>();
    public List<TemporaryTroopSelectionItem> ListTroops;

    private void Awake()
    {
        int count = ListTroops.Count;
        for(int i = 0; i < count; ++i)
        {
            ListTroops[i].Index = i;
        }
    }

    // Start is called before the first frame update
    void Start()
    {
        
    }

    private void OnDestroy()
    {
        Selections.Clear();
        foreach(var troop in ListTroops)
        {
            // Items are taken in list order, so if six are checked only the first four indices are
            // kept.
            if(troop.t.isOn && Selections.Count < 4)
            {
                Selections.Add(troop.Index);
            }
        }

        var count = Selections.Count;
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
