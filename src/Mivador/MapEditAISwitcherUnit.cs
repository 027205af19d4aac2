using UnityEngine;

namespace Mivador
{
    public class MapEditAISwitcherUnit : MapEditAIUnit
    {
        /// <summary>
        /// AI 指令的類別。
        /// </summary>
        public override EnumUnitType ThisUnitType => EnumUnitType.Switcher;

        /// <summary>
        /// 用於切換 AI 設定檔的 Bolt 指令。
        /// </summary>
        /// <returns></returns>
        public bool OnSwitchAI()
        {
            return OnSwitchAI(SwitchTarget);
        }

        /// <summary>
        /// 用於切換 AI 設定檔的 Bolt 指令。
        /// 這個方法比較自由，指向你指定的目標。
        /// </summary>
        /// <returns></returns>
        public bool OnSwitchAI(string target)
        {
            // 有 FSM 的話基本上 Mgr 會是空的！
            if (FSM != null)
            {
                return FSM.SwitchToState(target);
            }
            else if (Mgr != null && Mgr.ToggleSingleAI(target, true) != null)
            {
                Mgr.ToggleSingleAI(ThisAI, false);
                return true;
            }
            return false;
        }

        /// <summary>
        /// 切換指揮AI設定，請填入目標 AI 設定檔的 AI_ID。
        /// </summary>
        [Space(10)]
        public string SwitchTarget = "";
    }
}
