/*
 * Asks Unity's global illumination to refresh the environment lighting once, during Awake.
 */
using UnityEngine;
public class EnvironmentAutoUpdate : MonoBehaviour
{
    private void Awake()
    {
        DynamicGI.UpdateEnvironment();
    }
}
