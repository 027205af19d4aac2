/*
 * Five equipment slots with explicit values from zero to four.
 */
using UnityEngine;

namespace Mivador.UI {
    public enum EquipmentSlotType {
        Weapon   = 0,
        Shield   = 1,
        Head     = 2,
        Body     = 3,
        Mount    = 4
    }
}
