/*
 * A marker for boarding a siege tower. Boarding troops wait for isUnabled to be true and clear it
 * when they load. The component disables itself after StartFountcion.
 */
using Mivador;
using Mivador.Unit;
using UnityEngine;

public class TroopAbilitySiegeTowerInteractiveObjMarker : InteractiveObjMarkerBase
{
    public bool isUnabled = false;
    public override string _interactiveObjType { get { return "GET_ON_SIEGETOWER"; } set { } }
    
    public override void StartFountcion()
    {
        base.StartFountcion();
        enabled = false;
    }
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
