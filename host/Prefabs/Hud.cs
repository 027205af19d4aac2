// The HUD's prefabs the game loads by Resources path: the map-ping cursor (Game/Effect/UI/Sign/Signal)
// with the ping it places, and what the battle's goods bring the troop that buys them
// (Game/Market/...).
using Mivador;
using Photon.Pun;
using UnityEngine;

namespace Host
{
    public static partial class Prefabs
    {
        static void RegisterHud()
        {
            EngineHost.RegisterPrefab("Game/Effect/UI/Sign/Signal", BuildSignalCursor);
            foreach (var goods in new[] { "Supplies", "Recruits", "Drill" })
            {
                var name = goods;
                EngineHost.RegisterPrefab("Game/Market/" + name, () => Build.Object(name));
            }
        }

        // The cursor shown on the ground while Ctrl is held, and the ping a left click places: a
        // mark in its team's colour whose animator fades it at the end.
        static GameObject BuildSignalCursor()
        {
            var go = Build.Object("Signal");
            var cursor = go.AddComponent<NetworkMiniMapSignalCurrent>();
            cursor.GoIndicator = Build.Object<SpriteRenderer>("Indicator", go.transform).gameObject;
            cursor.GoIndicator.SetActive(false);
            cursor.PrefabSignal = Build.Prefab(() =>
            {
                var ping = Build.Object("Ping");
                ping.AddComponent<PhotonView>();
                var signal = ping.AddComponent<NetworkMiniMapSignal>();
                var mark = Build.Object<SpriteRenderer>("Mark", ping.transform);
                mark.gameObject.AddComponent<Animator>();
                mark.gameObject.AddComponent<NetworkMiniMapSignalAnimationHelper>().m_render = mark;
                Build.Set(signal, "m_listRender", new System.Collections.Generic.List<Renderer> { mark });
                return ping;
            });
            return go;
        }
    }
}
