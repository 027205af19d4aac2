/*
 * Gives the combat title enum and the management title enum of MatchResultData each a concrete,
 * member-less subclass of GameObjectActiveSwitchGenericEnum.
 */
using System.Reflection.Emit;
using System.Security.Claims;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace Mivador.UI
{
	public class GameObjectActiveSwitchGenericEnum_CombatTitle : GameObjectActiveSwitchGenericEnum<MatchResultData.CombatTitle>
	{

	}

	public class GameObjectActiveSwitchGenericEnum_ManagementTitle : GameObjectActiveSwitchGenericEnum<MatchResultData.ManagementTitle>
	{

	}
}
