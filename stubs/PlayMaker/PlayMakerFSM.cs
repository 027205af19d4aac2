// Stand-in for PlayMaker's PlayMakerFSM component: it runs an Fsm on its GameObject with the player's frames (states are added through Fsm.AddState and entered from StartState on Start).
using HutongGames.PlayMaker;
using UnityEngine;

public class PlayMakerFSM : MonoBehaviour
{
    Fsm fsm;

    public Fsm Fsm
    {
        get { return fsm ??= new Fsm { GameObject = gameObject }; }
    }

    void Start()
    {
        Fsm.Start();
    }

    void Update()
    {
        Fsm.Update();
    }
}
