using Mivador;
using UnityEngine;

public class SetTimeScaleOnGameStart : MonoBehaviour
{
    [Range(0.01f, 1.0f)]
    public float TargetTimeScale = 1.0f;

    // Start is called before the first frame update
    void Start()
    {
        // The multiplier is reset before setting the scale, so a leftover multiplier does not
        // scale the target.
        Singleton<MivadorTimeScaleMgr>.shared.TimeScaleMultiplier = 1.0f;
        Singleton<MivadorTimeScaleMgr>.shared.SetTimeScale("SlowDown_MainMenu", TargetTimeScale, -1.0f, 50);
    }
}
