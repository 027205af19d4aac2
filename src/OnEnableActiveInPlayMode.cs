/*
 * Each time this component is enabled, shows GOTarget only if a GameServiceMgr exists and reports
 * that the game has started. Otherwise GOTarget is hidden, and a null GOTarget is left alone.
 */
using UnityEngine;

public class OnEnableActiveInPlayMode : MonoBehaviour
{
    public GameObject GOTarget;
    private void OnEnable()
    {
        if (GOTarget != null)
        {
            bool isStart = false;
            if (Mivador.CurrentBaseT<Mivador.GameServiceMgr>.current != null)
            {
                isStart = (Mivador.CurrentBaseT<Mivador.GameServiceMgr>.current.GameStartStatus);
            }
            GOTarget.gameObject.SetActive(isStart);
        }
    }
}
