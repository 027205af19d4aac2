// The HUD's prefabs the game loads by Resources path: the map-ping cursor (Game/Effect/UI/Sign/Signal)
// with the ping it places, what the battle's goods bring the troop that buys them (Game/Market/...),
// and the banner and message the notifications show (Addressables Assets/UI/Notification/...).
using Mivador;
using Photon.Pun;
using Unity.VisualScripting;
using UnityEngine;

namespace Host
{
    public static partial class Prefabs
    {
        static void RegisterHud()
        {
            EngineHost.RegisterPrefab("Game/Effect/UI/Sign/Signal", BuildSignalCursor);
            EngineHost.RegisterPrefab("Assets/UI/Notification/Banner", BuildBanner);
            EngineHost.RegisterPrefab("Assets/UI/Notification/Popup/Notification", BuildNotifyPopup);
            EngineHost.RegisterPrefab("Game/Market/Supplies", () => Goods("Supplies", (graph, troop) =>
            {
                // A health pack more, up to what the troop can carry.
                var supply = graph.AddUnit(new BoltTroopAddAbilityCount());
                troop.ConnectToValid(supply.Troop);
                Scenes.Inline(supply.Prefab, Resources.Load<GameObject>(AbilityPath + "Ability_HealthPack"));
                return supply.Enter;
            }));
            EngineHost.RegisterPrefab("Game/Market/Recruits", () => Goods("Recruits", (graph, troop) =>
            {
                // The troop's own soldiers, as many as it has lost.
                var recruits = graph.AddUnit(new BoltTroopAddUnit());
                troop.ConnectToValid(recruits.Troop);
                Scenes.Inline(recruits.DeltaUnitCount, 100);
                Scenes.Inline(recruits.UpdateMaxCount, false);
                Scenes.Inline(recruits.ExceedMaxCount, false);
                return recruits.Enter;
            }));
            EngineHost.RegisterPrefab("Game/Market/Drill", () => Goods("Drill", (graph, troop) =>
            {
                // The troop's health packs go up a level.
                var drill = graph.AddUnit(new BoltTroopUpgradeAbility());
                troop.ConnectToValid(drill.Troop);
                Scenes.Inline(drill.Prefab, Resources.Load<GameObject>(AbilityPath + "Ability_HealthPack"));
                return drill.Enter;
            }));
        }

        // A good the battle's market sells: the trigger the market hands the buying troop to, and the
        // graph that runs when it does (the troop it was handed goes to the unit that does what the good is).
        static GameObject Goods(string name, System.Func<ScriptMachine, ValueOutput, ControlInput> action)
        {
            var go = Build.Object(name);
            go.AddComponent<BoltFunctionTrigger_TroopAction>();
            var graph = go.AddComponent<ScriptMachine>();
            var bought = graph.AddUnit(new BoltTriggerByFunc());
            var troop = graph.AddUnit(new BoltGetTroopFromTroopAction { HasControlPort = false });
            bought.trigger.ConnectToValid(action(graph, troop.TargetTroop));
            return go;
        }

        // A banner across the screen: an icon and its text.
        static GameObject BuildBanner()
        {
            var banner = Build.UI<LORVIRA.UI.Banner>("Banner", null);
            Build.Set(banner, "icon", Build.Image("Icon", banner.transform));
            Build.Set(banner, "message", Build.Text("Message", banner.transform));
            return banner.gameObject;
        }

        // A message that pops up (its animator shows and hides it; a click hides it at once), with
        // the coins or experience it brings beside it.
        static GameObject BuildNotifyPopup()
        {
            var popup = Build.UI<Animator>("Notification", null);
            var notify = popup.gameObject.AddComponent<LORVIRA.UI.NotifyPopup>();
            Build.Image("Background", popup.transform);
            Build.Set(notify, "label", Build.Text("Label", popup.transform));
            var extra = Build.UI<LORVIRA.UI.NotifyPopup_AdditionalMsg>("Additional", popup.transform);
            extra.TxtTarget = Build.Text("Value", extra.transform);
            foreach (var type in new[] { LORVIRA.UI.PopupAdditionalMsg.EnumMsgType.Coin, LORVIRA.UI.PopupAdditionalMsg.EnumMsgType.Exp })
                extra.ListMsgDetail.Add(new LORVIRA.UI.NotifyPopup_AdditionalMsg.ItemMsgDetail { MsgType = type, MsgIcon = Build.Image(type.ToString(), extra.transform).gameObject, ColPositive = Color.green, ColNegative = Color.red });
            Build.Set(notify, "AdditionalMsg", extra);
            return popup.gameObject;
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
