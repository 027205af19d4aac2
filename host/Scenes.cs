// The scenes and prefabs the player builds in place of Unity's scene and prefab assets: for each name
// the code loads, just the objects and components its code needs, with the values a scene would hold.
// Each area's builders are in Scenes/.
namespace Host
{
    public static partial class Scenes
    {
        public static void RegisterAll()
        {
            Prefabs.RegisterAll();
            RegisterBoot();
            RegisterMainMenu();
            RegisterCamp();
            RegisterBattle();
            RegisterField();
            RegisterSiege();
            RegisterLevelScripts();
            RegisterEditor();
            RegisterNetwork();
            RegisterMobile();
            RegisterCampaign();
            RegisterMercenary();
            RegisterPreSelection();
            RegisterBootScreens();
            RegisterCampaignEnd();
        }
    }
}
