// The map editor's units: the troop panel's choice of unit and hero (a type from the dropdown, or a unit
// picked in the unit selector), and the custom unit editor of the CustomUnit mode.
using Mivador;
using Mivador.UI;
using UnityEngine;
using UnityEngine.UI;

namespace Host
{
    public static partial class Scenes
    {
        // The selected troop's unit and hero: each shows what it is and opens the unit selector, where a
        // unit picked and taken goes to the troop. The dropdown lists the types and the map's own units.
        static void TroopUnits(Transform panel, UI_MapEditTroopSpawnView view)
        {
            view.DropdownTroopUnits = Choice("Unit", panel);
            view.ItemUnit = TroopUnitItem("TroopUnit", panel, view.OnChangeTroopUnitButton);
            view.ItemHero = TroopUnitItem("HeroUnit", panel, view.OnChangeHeroUnitButton);
            var selector = UnitManagement(panel, "UnitSelect");
            Build.Button("Take", selector.transform, () => view.OnEndUnitSelect(true));
            view.UnitSelector = selector;
        }

        static UI_UnitManagement_UnitItem TroopUnitItem(string name, Transform parent, UnityEngine.Events.UnityAction<bool> onToggle)
        {
            var item = Build.UI<UI_UnitManagement_UnitItem>(name, parent);
            item.TxtUnitName = Build.Text("Name", item.transform);
            item.TogUnit = Build.UI<Toggle>("Change", item.transform);
            item.TogUnit.onValueChanged.AddListener(onToggle);
            return item;
        }
    }
}
