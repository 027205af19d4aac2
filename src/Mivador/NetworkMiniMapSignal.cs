/*
 * A networked marker that tints itself with a group's troop color and stays turned toward the main
 * camera. When Photon instantiates it, the first instantiation-data item is read as the group ID,
 * and the marker is scaled to zero for local players whose team differs from that group's team.
 * Each frame it copies the group's troop color into its listed renderers and rotates toward the
 * camera. After Duration seconds it fires the End trigger on its child animators and waits one
 * more second. It is then destroyed directly in single player, or through the network manager when
 * this client is in charge of the view.
 */
namespace Mivador
{
	using System;
	using System.Collections;
	using System.Collections.Generic;
	using Unity.Mathematics;
	using Mivador.Unit;
	using UnityEngine;
	using Photon.Pun;
	using Photon.Realtime;

	public class NetworkMiniMapSignal : MonoBehaviourPunCallbacks, IPunInstantiateMagicCallback
	{
		[SerializeField]
		private float Duration = 10;
		[SerializeField]
		private List<Renderer> m_listRender = new List<Renderer>();
		/// <summary>
		/// Index i pairs with m_listRender[i]; Awake adds one block per renderer in the same order.
		/// </summary>
		private List<MaterialPropertyBlock> m_listMPB = new List<MaterialPropertyBlock>();
		private Int32 m_groupID;
		private UnityEngine.Camera m_cam;
        public Int32 GroupID { get => m_groupID; }

		private void Awake()
		{
			foreach (var r in m_listRender)
            {
				m_listMPB.Add(new MaterialPropertyBlock());
            }
			m_cam = UnityEngine.Camera.main;
		}


		private IEnumerator Start()
		{
			var view = GetComponent<PhotonView>();
			var anims = GetComponentsInChildren<Animator>();
			yield return new WaitForSeconds(Duration);
			foreach (var anim in anims)
			{
				anim.SetTrigger("End");
			}
			yield return new WaitForSeconds(1);
			if (Singleton<SWSNetworkManager>.shared.IsSinglePlayer)
            {
				Destroy(gameObject);
			}
			else if (Singleton<SWSNetworkManager>.shared.InChargeOfThisView(view))
            {
				Singleton<SWSNetworkManager>.shared.Destroy(gameObject);
			}
				
		}

		private void Update()
        {
			for (var i = 0; i < m_listRender.Count; ++i)
            {
				var r = m_listRender[i];
				// Reads the renderer's current block first, so properties other than _Color
				// survive when the block is written back.
				r.GetPropertyBlock(m_listMPB[i]);
				if (TroopColorMgr.current.ContainTroopColor(m_groupID))
				{
					m_listMPB[i].SetColor("_Color", TroopColorMgr.current.TroopColor(m_groupID));
				}
				r.SetPropertyBlock(m_listMPB[i]);
			}

			// Undoes the camera's pitch by rotating back around the camera's right axis, so the
			// marker keeps the camera's heading but stands upright. Example: a camera looking 30
			// degrees down with yaw 90 gives a look rotation with yaw 90 and no pitch.
			var look = Quaternion.AngleAxis(-m_cam.transform.eulerAngles.x, m_cam.transform.right) * m_cam.transform.rotation;
			var forward = look * Vector3.forward;
			transform.rotation = look;
		}

        void IPunInstantiateMagicCallback.OnPhotonInstantiate(PhotonMessageInfo info)
        {
			var instantiationData = info.photonView.InstantiationData;
			m_groupID = (Int32)instantiationData[0];
			if (TroopTeamMgr.GetTeamByGroupID(m_groupID) != TroopTeamMgr.GetTeamByGroupID(Singleton<SWSNetworkManager>.shared.LocalPlayerGroupID))
            {
				// A zero scale hides the marker for that viewer without destroying it, so the
				// timed cleanup in Start still runs.
				transform.localScale = Vector3.zero;
            }
        }
    }
}
