/*
 * Edit-mode authoring component that holds the fields of a map info file, mirroring
 * Network_MapInfo_Json, for a map that MapInfoMgr lists from Resources/Network/Official.
 * Color2Vector3Int turns a colour into integer channels from 0 to 255.
 */
using Mivador.Unit;
using UnityEngine;

namespace Mivador;

[ExecuteInEditMode]
public class Network_MapInfo_Generator : MonoBehaviour
{
	[Header("文件名。该文件将保存到 Resources\\Network\\Official\\ 目录中")]
	[MivadorRename("文件名")]
	public string FileName;

	[Space]
	[MivadorRename("地图预览Png图片")]
	public Sprite Preview;

	[Space]
	[MivadorRename("地图类型")]
	public NetworkMapTypeEnum NetworkMapType = NetworkMapTypeEnum.Coop;

	[MivadorRename("地图名, 联机时，地图名会显示在地图列表中")]
	public string MapNameLocalizationID;

	[TextArea]
	[Header("默认地图描述信息")]
	public string MapDescriptionLocalizationID;

	private char[] m_invalid = new char[9] { '<', '>', ';', '"', '/', '\\', '|', '?', '*' };

	[Header("多语言设置")]
	public Network_MapInfo_Json.LocalizationInfo[] Localizations;

	[MivadorRename("玩家数")]
	public int MaxPlayerCount = 2;

	[MivadorRename("队伍数")]
	public int TeamCount = 1;

	/// <summary>
	/// When these team sizes are set, Network_MapInfo_Json ignores the two fields above and takes
	/// MaxPlayerCount as the sum of these entries.
	/// </summary>
	[Header("手动指定每队玩家数， 如果设置该项，会覆盖上面的 玩家数，队伍数 数据")]
	public int[] PlayerCountInEachTeam;

	[Header("玩家分组显示设置( 勾选：所有玩家显示在一起;  不勾选：玩家按阵营分组显示。  )")]
	[MivadorRename("加入房间的玩家， 显示在一起")]
	public bool AllTeamsDisplayedTogether;

	[Header("颜色设定")]
	[MivadorRename("禁止玩家自由选择颜色")]
	public bool DisablePlayerColorSetting;

	[MivadorRename("颜色配置表")]
	public TroopColorMgr TCM;

	public void GenerateMapInfoFile()
	{
	}

	public Vector3Int Color2Vector3Int(Color c)
	{
		// Each channel is scaled to the 0–255 range and rounded, so (1, 0.2, 0) gives (255, 51,
		// 0); alpha is dropped.
		return new Vector3Int
		{
			x = Mathf.RoundToInt(c.r * 255f),
			y = Mathf.RoundToInt(c.g * 255f),
			z = Mathf.RoundToInt(c.b * 255f)
		};
	}
}
