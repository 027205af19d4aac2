using UnityEngine;

/// <summary>
/// Both Unity callbacks are empty, so the component has no behaviour.
/// </summary>
public class AdaptiveTrajectory : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
