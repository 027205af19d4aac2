/*
 * Market goods item that adds nothing to UI_IngameMarketGoodsItem.
 */
using Mivador.Unit;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace Mivador.UI;
public class UI_InGameMarketAbilityItem : UI_IngameMarketGoodsItem
{

}
