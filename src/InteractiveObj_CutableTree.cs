/*
 * First-system cuttable tree whose stand points come from its obstacle child. Each RefreshData
 * rebuilds the obstacle's list, adopts it as interactivePositions, and ends the interaction when
 * no non-null entry remains. The troop abilities call this through their own RefreshData.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.AI;
using Mivador;
using Mivador.Unit;

public class InteractiveObj_CutableTree : InteractiveObj_Base
{
    InteractiveObj_CutableTree_Obstacle obstacleScript;
    public Ability_InteractiveObj_CutableTree_Troop abilityTroop;
    Dictionary<GameObject, Ability_Interactive_CutableTree_WorkerThread> _tuWorkerThreads;
    public List<GameObject> reachObjects;


    protected override void Awake()
    {
        base.Awake();
        obstacleScript = GetComponentInChildren<InteractiveObj_CutableTree_Obstacle>();
    }
    protected override void Start()
    {
        base.Start();
        RefreshData();
    }
    public override void RefreshData()
    {
        obstacleScript.RefreshFounction(null);
        interactivePositions = obstacleScript.reachableObjects;
        List<GameObject> removableObj = new List<GameObject>();
        foreach (var item in interactivePositions)
        {
            if(item != null)
            {
                removableObj.Add(item);
            }
        }
        // removableObj holds the non-null entries and serves only this count, so a list of [null,
        // null] stops the interaction.
        if(removableObj.Count == 0)
        {
            StopInteractive();
        }
    }
}
