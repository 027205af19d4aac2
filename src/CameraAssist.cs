/*
 * Each frame, snaps the locked axes of this transform's position to DefaultPosition and leaves the
 * other axes free. For example, with only LockY set and a default of (0, 10, 0), a position of (5,
 * 3, 7) becomes (5, 10, 7).
 */
using UnityEngine;

public class CameraAssist : MonoBehaviour
{
    public Vector3 DefaultPosition;
    public bool LockX = false;
    public bool LockY = false;
    public bool LockZ = false;

    public void SetPostionByDefault()
    {
        Vector3 newPosition = new Vector3(
            LockX ? DefaultPosition.x : transform.position.x,
            LockY ? DefaultPosition.y : transform.position.y,
            LockZ ? DefaultPosition.z : transform.position.z);
        transform.position = newPosition;
    }

    // Update is called once per frame
    void Update()
    {
        SetPostionByDefault();
    }
}
