/*
 * Turns off fatigue through the shared game data debug flag as soon as this component wakes.
 */
using Mivador;
using Newtonsoft.Json.Linq;
using UnityEngine;

public class DelMeRepoConfig : MonoBehaviour
{
    void Awake()
    {
        Singleton<GameData>.shared.Debug_DisableFatigue = true;
    }

    void Start()
    {
    
    }

    void Update()
    {
    }
}
