// Stand-in for Steamworks.NET's SteamManager component (the sample the game names): reading Initialized makes the manager when there is none, kept across scene loads; its Awake starts the Steam API, which with no Steam client fails, so Initialized stays false.
using Steamworks;
using UnityEngine;

[DisallowMultipleComponent]
public class SteamManager : MonoBehaviour
{
    static SteamManager instance;
    bool initialized;

    static SteamManager Instance
    {
        get { return instance != null ? instance : new GameObject("SteamManager").AddComponent<SteamManager>(); }
    }

    public static bool Initialized
    {
        get { return Instance.initialized; }
    }

    void Awake()
    {
        if (instance != null)
        {
            Destroy(gameObject);
            return;
        }
        instance = this;
        DontDestroyOnLoad(gameObject);
        initialized = SteamAPI.Init();
    }

    void OnDestroy()
    {
        if (instance == this)
            instance = null;
    }
}
