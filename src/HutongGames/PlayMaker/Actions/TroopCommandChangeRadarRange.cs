/*
 * Marked obsolete. On entering, it resolves the selected troop through the base class and issues
 * no command, so there is nothing to wait on. The action finishes on its first update.
 */
using Mivador.Unit;
using Mivador;

namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory(ActionCategory.Mandalore)]
    [Tooltip("设置部队雷达搜索范围, 该范围为矩形，长宽均由 RadarCubicWidth 指定； 高度由 RadarCubicHeight 指定; 0 或者负数 表示不指定相应的数\n Adjust maximum volume of radar, specified by the RadarCubicWidth and RadarCubicHeight. Zero or negative means leaving the corresponding value unchanged.")]
    [System.Obsolete]
    public class TroopCommandChangeRadarRange : TroopPlayMakerBase
    {
        public FsmFloat RadarCubicWidth;
        public FsmFloat RadarCubicHeight;

        public override void OnEnter()
        {
            base.OnEnter();
        }

        public override void OnUpdate()
        {
            Finish();
        }
    }
}
