using UnityEngine;

public class CameraMovement : MonoBehaviour {

    // Use this for initialization
    void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        // Orbits the world origin about the vertical axis at 75 degrees per second.
        transform.RotateAround(Vector3.zero, Vector3.up, 75 * Time.deltaTime);
	}
}
