/*
 * Melee unit that only adds a configurable swing sound profile to TroopUnit.
 */
using Unity.VisualScripting;
using UnityEngine;

namespace Mivador.Unit
{
    /// <summary>
    /// 近战兵单位
    /// </summary>

    public class TroopUnitMelee : TroopUnit
    {
	    [Header("挥动音效")]
	    public TroopUnitSoundProfile SEWielding = new TroopUnitSoundProfile("Atk_Sword", true);
    }
}
