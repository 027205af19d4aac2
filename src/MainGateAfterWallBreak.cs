/*
 * On WM.WALL.BREAK, which BattleScenePlayerEnterCity sends, turns the TroopUnit on this same
 * object from BUILDING_UNIT into FIRM_BUILDING_UNIT. Units of any other type are left as they are.
 */
using Mivador;
using Mivador.Unit;
using UnityEngine;

public class MainGateAfterWallBreak : MonoBehaviour
{
    void Awake()
    {
        MessageCenter.shared.Register(this, true);
    }
    private void OnDestroy()
    {
        MessageCenter.shared.UnRegister(this);
    }

    [OnMessage("WM.WALL.BREAK")]
    void OnMsgWallBreak(object w, object l)
    {
        TroopUnit troop_unit = this.GetComponent<TroopUnit>();
        if ( troop_unit.TroopUnitType == TroopUnit.TroopUnitTypeEnum.BUILDING_UNIT)
        {
            troop_unit.TroopUnitType = TroopUnit.TroopUnitTypeEnum.FIRM_BUILDING_UNIT;
        }
    }
}
