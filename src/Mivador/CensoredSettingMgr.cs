/*
 * Singleton store for the corpse flag that CensoredSetting.Apply writes during startup.
 */
namespace Mivador
{
public class CensoredSettingMgr : Singleton<CensoredSettingMgr>
{
    public bool CorpseDisappearImmediately { get; set; }

    private CensoredSettingMgr()
    {
    }
}
}
