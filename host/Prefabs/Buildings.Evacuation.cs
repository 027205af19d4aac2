// The buildings that look for the troops around them (TroopUnitBuildingDetectNearby): the evacuation
// point (Game/Building/EvacuationPoint), whose bubble offers each of the player's troops near it a
// button to leave the field there; and what such buildings share: an immortal body in a troop of
// its own, a radar for the troops around it, and the bubble of buttons it shows over itself.
using Mivador;
using Mivador.UI;
using Mivador.Unit;
using Photon.Pun;
using UnityEngine;
using UnityEngine.UI;

namespace Host
{
    public static partial class Prefabs
    {
        public const string EvacuationPointPrefab = "Game/Building/EvacuationPoint";

        static void RegisterEvacuationPoint()
        {
            Network(EvacuationPointPrefab, EvacuationPoint);
        }

        // The evacuation point: troops sent off from its bubble walk to its point, one cell ahead of
        // it, and leave there soldier by soldier.
        static GameObject EvacuationPoint()
        {
            var point = NearbyBuilding<TroopUnitBuildingEvacuationPoint>("EvacuationPoint", 5);
            point._EvacuationPoint = Build.Object("Point", point.transform);
            point._EvacuationPoint.transform.localPosition = new Vector3(0, 0, 2.5f);
            point.UI_EvacuateSelectionBubble = ButtonBubble("EvacuateBubble");
            return point.gameObject;
        }

        // A building that looks around itself: it cannot be destroyed (its radar sees the troops of
        // the other teams within reach, as its class leaves it).
        static T NearbyBuilding<T>(string name, float reach) where T : TroopUnitBuildingDetectNearby
        {
            var go = Build.Object(name);
            go.layer = Layers.Reveal;
            go.AddComponent<PhotonView>();
            go.AddComponent<ItemInfo>();
            go.AddComponent<UnitHealthDefault>().UnitHP = 1000;
            // It does not move (the troop's spawn sizes its formation from the agent).
            StillAgent(go, 1);
            var block = go.AddComponent<BoxCollider>();
            block.size = new Vector3(2, 2, 2);
            block.center = new Vector3(0, 1, 0);
            var radar = Build.Object<TroopUnitDetectTargetsBase>("Radar", go.transform);
            radar.DetectTargetUnitType = TroopUnit.TroopUnitTypeEnum.UNITS;
            radar.DetectRange = new Vector2(0, reach);
            var building = go.AddComponent<T>();
            building.TroopUnitType = TroopUnit.TroopUnitTypeEnum.IMMORTAL_BUILDING_UNIT;
            return building;
        }

        // The bubble of buttons over a building, one for each troop it serves (the troop's name and
        // portrait on it).
        static GameObject ButtonBubble(string name) => Build.Prefab(() =>
        {
            var view = Build.UI<ButtonBubbleView>(name, null);
            // What shows over the building (hidden while it is behind the camera; the view goes on
            // following it).
            view.RTBubble = Build.UI<RectTransform>("Bubble", view.transform);
            view._ListItem = new System.Collections.Generic.List<BubbleButtonItem>();
            view.GOButtonContainer = Build.UI("Buttons", view.RTBubble).transform;
            view.PrefabButtonItem = Build.Prefab(() =>
            {
                var item = Build.UI<BubbleButtonItem>("Button", null);
                item.BtnDoAction = item.gameObject.AddComponent<Button>();
                item.TxtButtonTitle = Build.Text("Title", item.transform);
                item.ImgButtonIcon = Build.Image("Icon", item.transform);
                return item.gameObject;
            });
            return view.gameObject;
        });
    }
}
