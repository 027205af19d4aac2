/*
 * Every TimeDelayToReactivate seconds, starting immediately, switches this object and each active
 * descendant off and on again, which reruns their OnDisable and OnEnable handlers.
 */
using UnityEngine;

public class DemoReactivator : MonoBehaviour {

	public float TimeDelayToReactivate = 3.0f;

	// Use this for initialization
	void Start () {
		InvokeRepeating("Reactivate", 0.0f, TimeDelayToReactivate);
	}
	
	void Reactivate()
    {
		foreach(Transform t in GetComponentsInChildren<Transform>())
        {
			t.gameObject.SetActive(false);
			t.gameObject.SetActive(true);
		}
	}
}
