/*
 * Holds one region's censor option as a ScriptableObject asset. Apply copies its flag into the
 * shared CensoredSettingMgr instance.
 */
using UnityEngine;

namespace Mivador
{
[CreateAssetMenu(menuName = "ScriptableObjects/CensorSetting")]
public class CensoredSetting : ScriptableObject
{
    [Header("尸体是否立刻消失,直接穿过地板")]
    public bool CorpseDisappearImmediately;

    public void Apply()
    {
        Singleton<CensoredSettingMgr>.shared.CorpseDisappearImmediately = CorpseDisappearImmediately;
    }
}
}
