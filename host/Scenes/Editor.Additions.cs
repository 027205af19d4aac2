// The Plain rule set's additions (data/Resources/Tiles/DependencyList/RuleSets.json names the set,
// "PlainAdditions", after its buildings): a pile of rocks, one rock tile of the Plain set, placed with the addition brush.
using System.Collections.Generic;
using Mivador;
using UnityEngine;

namespace Host
{
    public static partial class Scenes
    {
        static void RegisterEditorAdditions()
        {
            EngineHost.RegisterPrefab("Tiles/PlainAdditions/rocks", () =>
            {
                var addition = Build.Object<WFCAdditionDataSettings>("rocks");
                addition.UserAssignTileID = true;
                addition.AdditionID = "rocks";
                addition.ListTags = new List<string>();
                addition.ListChildTiles = new List<WFCAdditionChildTiles> { new WFCAdditionChildTiles { TileID = "rock_top_001" } };
                return addition.gameObject;
            });
        }
    }
}
