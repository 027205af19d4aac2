// The prefabs the game loads by Resources path, built by the player in place of Unity's prefab assets.
// Each area's builders are in Prefabs/.
namespace Host
{
    public static partial class Prefabs
    {
        public static void RegisterAll()
        {
            RegisterUnits();
            RegisterWorld();
            RegisterAbilities();
            RegisterArtillery();
            RegisterTroopAbilities();
            RegisterOtherAbilities();
            RegisterTraits();
            RegisterHud();
            RegisterEvacuationPoint();
            RegisterMarket();
            RegisterHospital();
        }
    }
}
