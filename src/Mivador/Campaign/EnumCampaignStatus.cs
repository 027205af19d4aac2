/*
 * Lists campaign states: idle, moving, in an event or in battle.
 */
namespace Mivador.Campaign {
    public enum EnumCampaignStatus {
        Idle,
        Moving,
        Event,
        Battle,
    }
}
