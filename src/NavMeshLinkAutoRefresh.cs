/*
 * Refreshes a NavMeshLink one frame after start and, when enabled, again whenever a local NavMesh
 * build completes for a listened tag.
 */
using System.Collections;
using System.Collections.Generic;
using Mivador;
using UnityEngine;
using UnityEngine.AI;

// 当场景中的 LocalNavMesh mark 谁，然后 build mark 相关的 obj。该 link 就会自动刷新。
public class NavMeshLinkAutoRefresh : MonoBehaviour
{
	public NavMeshLink Link;
	public bool AutoUpdateLinkOnStart = true;
	public bool AutoUpdateAfterLocalNavMeshBuild;
	public List<string> ListeningLocalNavMeshTags = new List<string>();

	public void UpdateLink()
	{
		// Disabling and re-enabling makes the link remove itself and re-add itself on the current
		// NavMesh.
		Link.enabled = false;
		Link.enabled = true;
	}

	private void Awake()
	{
		// OnDestroy unregisters under this same flag, so it should not change between Awake and
		// OnDestroy.
		if (AutoUpdateAfterLocalNavMeshBuild)
		{
			Share<MessageCenter>.shared.Register(this, true);
		}
	}

	public IEnumerator Start()
	{
		yield return null; // make sure all gameobject awake
		if (AutoUpdateLinkOnStart)
		{
			UpdateLink();
		}
	}

	public void Reset()
	{
		Link = GetComponent<NavMeshLink>();
	}

	[OnMessage("WM.UPDATE.LOCALNAVMESH.COMPLETE")]
	protected void OnLocalNavMeshBuildComplete(object w = null, object l = null)
	{
		if (w == null)
			return;
		// The first argument is read as the rebuilt tag.
		var tag = w as string;
		if (ListeningLocalNavMeshTags.Contains(tag))
		{
			UpdateLink();
		}
	}

	private void OnDestroy()
	{
		if (AutoUpdateAfterLocalNavMeshBuild)
		{
			Share<MessageCenter>.shared.UnRegister(this, false);
		}
	}
}
