/*
 * Holds per-link traversal settings for units. On Awake it maps OrgPos's grid cell to
 * AlternativePos's cell in the same MapGridMgr table that MapGridInfoData writes.
 */
using Mivador.Unit;
using Photon.Pun;
using UnityEngine;
using UnityEngine.AI;

public class NavMeshLinkData : MonoBehaviour
{
	public const float DefaultOnOffMeshLinkDuration = 0.5f;
	public enum NavMeshLinkDataMoveMethod
	{
		NormalSpeed,
		Teleport,
		Notify,
	}

	[Header("移动方式")]
	public NavMeshLinkDataMoveMethod MoveMethod;
	public Transform AlternativePos;
	public Transform OrgPos;
	[Header("该link可能会随时移动, 例如:井栏")]
	public bool Movable;

	private void Awake()
	{
		// Both transforms are needed; if either is missing, no mapping is written.
		if (AlternativePos != null && OrgPos != null)
		{
			MapGridMgr.shared.DictAlternativePos[GameUtility.Position2GridIndexV3(OrgPos.position)] =
				GameUtility.Position2GridIndexV3(AlternativePos.transform.position);
		}
	}

	[Header("最大移动速度， -1 表示使用原单位的最高速度")]
    public float MaxMoveSpeed = -1;

	[Header("单位占用 link 的时长")]
	public float OnOffMeshLinkDuration = DefaultOnOffMeshLinkDuration;
}
