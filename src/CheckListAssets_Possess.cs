/*
 * A ScriptableObject asset, created from the editor menu, that pairs one hero type with a list of
 * possess tip entries.
 */
using System.Collections.Generic;
using UnityEngine;
using Mivador.Unit;

[CreateAssetMenu(fileName = "CheckListAssets_NewPossessAssets", menuName = "LORVIRA/界面_UI/提示_Tips/附身操作提示_PossessTipsData", order = 1)]
public class CheckListAssets_Possess : ScriptableObject
{
    public HeroKeys.HeroType PossessHeroType;
    public List<CheckListData_Possess.TipData> Tips;
}
