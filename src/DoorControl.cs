/*
 * Gives keyboard control of a gate: keypad 8 opens it for every client with auto-close turned off,
 * and keypad 9 closes it with auto-close turned back on.
 */
using Mivador;
using Photon.Pun;
using UnityEngine;

public class DoorControl : MonoBehaviour
{
    public GateController TargetController;

    // Start is called before the first frame update
    void Start()
    {
       
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Keypad8))
        {
            if(TargetController != null)
            {
                TargetController.AutoCloseDoor = false;
                // RpcTarget.All sends the call to every client in the room, this one included.
                TargetController.PunOpenDoor(RpcTarget.All);
            }
        }

        if (Input.GetKeyDown(KeyCode.Keypad9))
        {
            if (TargetController != null)
            {
                TargetController.AutoCloseDoor = true;
                TargetController.PunCloseDoor(RpcTarget.All);
            }
        }
    }
}
