// What every soldier body carries besides its fighting parts: the ring under it that shows it selected
// or locked (as the target of an ammo run or a forced attack), and its model, whose texture controller
// holds its skin (worn, or the troop's custom one; no mesh is drawn, so it changes no renderer).
using Mivador.Unit;
using UnityEngine;

namespace Host
{
    public static partial class Prefabs
    {
        static GameObject s_SelectedMark;

        static void Marks(GameObject go)
        {
            go.GetComponent<TroopUnit>().SpriteSelected = SelectedMark;
            Build.Object<UnitDamageTextureController>("Model", go.transform);
        }

        static GameObject SelectedMark => s_SelectedMark != null ? s_SelectedMark : s_SelectedMark = Build.Prefab(() =>
        {
            var mark = Build.Object<UnitselectedIndicator>("SelectedMark");
            mark.UnitSelected = Build.Object("Selected", mark.transform);
            mark.UnitLocked = Build.Object("Locked", mark.transform);
            mark.UnitLocked.SetActive(false);
            return mark.gameObject;
        });
    }
}
