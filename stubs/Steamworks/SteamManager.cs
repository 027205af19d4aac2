// Stand-in for Steamworks.NET's SteamManager component (the sample the game names): it starts the Steam API, which with no Steam client fails, so Initialized stays false.
using Steamworks;
using UnityEngine;

[DisallowMultipleComponent]
public class SteamManager : MonoBehaviour
{
    static SteamManager instance;
    bool initialized;

    public static bool Initialized
    {
        get { return instance != null && instance.initialized; }
    }

    void Awake()
    {
        if (instance != null)
        {
            Destroy(gameObject);
            return;
        }
        instance = this;
        initialized = SteamAPI.Init();
    }

    void OnDestroy()
    {
        if (instance == this)
            instance = null;
    }
}
