/*
 * Hides a scene object once the game starts. On the first WM.GAME.START it waits DelayDuration
 * real-time seconds, or one frame, then spawns an optional Replacement at its position and
 * deactivates itself. When the object is enabled again, the spawned replacement is destroyed, so
 * the two swap back.
 */
using Mivador;
using System.Collections;
using UnityEngine;

public class BattleSceneDisableAfterGameStart : MonoBehaviour
{
    public float DelayDuration = 0;

    public GameObject Replacement;

    protected GameObject runtime_replacement_object;

    /// <summary>
    /// Guards against a second start message; nothing clears it, so the swap happens at most once
    /// per component.
    /// </summary>
    bool _disable = false;
    void Awake()
    {
        MessageCenter.shared.Register(this, true);
    }
    void OnEnable()
    {
        if (runtime_replacement_object != null)
        {
            Destroy(runtime_replacement_object);
        }
    }
    private void OnDestroy()
    {
        MessageCenter.shared.UnRegister(this);
    }

    [OnMessage("WM.GAME.START")]
    void OnMsgGameStart(object w, object l)
    {
        if (_disable)
            return;

        StartCoroutine(CoDisable());

        _disable = true;
    }
    IEnumerator CoDisable()
    {
        if (DelayDuration > 0)
        {
            // Real-time wait, so the delay still elapses while Time.timeScale is 0.
            yield return new WaitForSecondsRealtime(DelayDuration);
        }
        else
        {
            yield return null;
        }

        try
        {
            if (Replacement != null)
            {
                runtime_replacement_object = GameObject.Instantiate(Replacement);
                runtime_replacement_object.transform.position = this.gameObject.transform.position;
            }
        }
        catch
        {
            // Unity的对象已经被Destroy之后，获取对应的名称会有异常发生，此时忽略即可
        }

        // Runs even if spawning the replacement threw.
        this.gameObject.SetActive(false);

    }

}
