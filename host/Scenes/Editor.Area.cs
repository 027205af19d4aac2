// The map editor's troop area: a marker on each cell where troops may stand, and under each cell the
// "AreaCollider" the area brush (the EditArea mode) points at.
using Mivador;
using UnityEngine;

namespace Host
{
    public static partial class Scenes
    {
        // The markers, shown by the cursor in troop placement and area editing.
        static GameObject AreaIndicator(TestTiledMapEdit editor, Transform parent)
        {
            var area = Build.Object<MapEditAvaliableAreaIndicatorController>("AreaIndicator", parent);
            area.MapEditor = editor;
            area.PrefabIndicatorItem = Build.Prefab(() =>
            {
                var item = Build.Object<MapEditAvailableAreaIndicatorItem>("AreaItem");
                item.GOItem = Build.Object("Marker", item.transform);
                item.GOCollider = Build.Object("AreaCollider", item.transform);
                item.GOCollider.layer = Layers.EditorGrid;
                var box = item.GOCollider.AddComponent<BoxCollider>();
                box.size = new Vector3(GameUtility.GridSize.x, 0.1f, GameUtility.GridSize.z);
                return item.gameObject;
            });
            return area.gameObject;
        }
    }
}
