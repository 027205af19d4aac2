using System.Collections;
using System.Collections.Generic;
using Mivador;
using UnityEngine;
using UnityEngine.AI;

/// <summary>
/// Bakes the local nav mesh of one Key from the sources NavMeshSourceTag registers for it, with the
/// agent and tile size LocalNavMeshMgr gives the key. Requests for the key made in one frame
/// ("WM.UPDATE.LOCALNAVMESH.REQUEST") are merged into one build, which ends with
/// "WM.UPDATE.LOCALNAVMESH.COMPLETE" and the key.
/// </summary>
public class LocalNavMeshBuilder : MonoBehaviour
{
	public string Key;
	public NavMeshSourceTag.NavMeshSourceTagItem _cache;
	/// <summary>
	/// The baked box, centred on this object.
	/// </summary>
	public Vector3 m_Size = new Vector3(1000f, 200f, 1000f);

	NavMeshBuildSettings m_Settings;
	NavMeshData m_NavMesh;
	NavMeshDataInstance m_Instance;
	List<NavMeshBuildSource> m_Sources = new List<NavMeshBuildSource>();
	Coroutine m_Build;

	void OnEnable()
	{
		m_NavMesh = new NavMeshData();
		m_Instance = NavMesh.AddNavMeshData(m_NavMesh);
		Share<MessageCenter>.shared.Register("WM.UPDATE.LOCALNAVMESH.REQUEST", OnBuildRequest);
	}

	void OnDisable()
	{
		Share<MessageCenter>.shared.UnRegister("WM.UPDATE.LOCALNAVMESH.REQUEST", OnBuildRequest);
		m_Instance.Remove();
		m_Build = null;
	}

	/// <summary>
	/// Takes the key's agent and tile size from LocalNavMeshMgr.
	/// </summary>
	public void UpdateBuilderSize()
	{
		string agent = LocalNavMeshMgr.GetAgentByKey(Key);
		m_Settings = NavMesh.GetSettingsByIndex(0);
		for (int i = 0; i < NavMesh.GetSettingsCount(); i++)
		{
			if (NavMesh.GetSettingsNameFromID(NavMesh.GetSettingsByIndex(i).agentTypeID) == agent)
				m_Settings = NavMesh.GetSettingsByIndex(i);
		}
		m_Settings.overrideTileSize = true;
		m_Settings.tileSize = LocalNavMeshMgr.GetTileSizeByKey(Key);
	}

	void OnBuildRequest(object w, object l)
	{
		if (NavMeshSourceTag.FormatKey(w as string) == Key && m_Build == null)
			m_Build = StartCoroutine(CoBuild());
	}

	IEnumerator CoBuild()
	{
		// The requests of this frame are merged into this one build.
		yield return null;
		NavMeshSourceTag.Collect(ref m_Sources, Key);
		yield return NavMeshBuilder.UpdateNavMeshDataAsync(m_NavMesh, m_Settings, m_Sources, new Bounds(transform.position, m_Size));
		m_Build = null;
		Share<MessageCenter>.shared.SendMessage("WM.UPDATE.LOCALNAVMESH.COMPLETE", Key);
	}
}
