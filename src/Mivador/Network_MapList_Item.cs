/*
 * Holds the map shown by one list entry and writes that map's localized name into the title;
 * Network_MapList sets Index.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Mivador;

public class Network_MapList_Item : MonoBehaviour
{
	public Network_MapInfo_Json MapInfo;

	public int Index;

	[SerializeField]
	private Text Title;

	public void UpdateMapInfo(Network_MapInfo_Json info)
	{
		MapInfo = info;
		Title.text = info.LocalizedMapName;
	}
}
