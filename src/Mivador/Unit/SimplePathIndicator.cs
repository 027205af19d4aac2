/*
 * Ground marker for aiming an ability. While active, it follows the mouse each frame and moves to
 * the raycast hit point. It colours a set of grid tiles by whether the stored NavMeshAgent can
 * reach each tile with a complete path. Show stores the troop and agent and activates the marker,
 * and enabling it registers it with the battle state machine. OnConfirm fires OnClick with the
 * last reachable point and hides the marker. OnCancel only hides it. Both normally send the
 * indicator-end message.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.AI;


namespace Mivador.Unit{
	public class SimplePathIndicator : MonoBehaviour, IIndicatorAction {
		/// <summary>
		/// 名義上構造成 plane 風格的每個格子
		/// </summary>
		[SerializeField] Color ColWalkable;
		[SerializeField] Color ColNotWalkable;
		[SerializeField] List<GameObject> ListGrids;
		/// <summary>
		/// When true, the hit point goes through NormalizePositionV3 before use; the extra grids
		/// are normalized either way.
		/// </summary>
		[NonSerialized] public bool NormalizedMousePos = true;
		public bool IsWalkable { get; protected set; } = false;
		public Vector3 IndicatorPos { get { return _lastPos; } }
		/// <summary>
		/// bool = true 表示有真的使用該技能,此回調操作返回武將是否可以執行該技能
		/// bool = false 表示使用者鬆開火箭技能圖案,並單純地想取消該技能
		/// </summary>
		public Action<bool, Vector3> OnClick;
		/// <summary>
		/// Local position of each grid, captured in Awake and reused every frame as that grid's
		/// offset from the hit point; index 0 is never read.
		/// </summary>
		List<Vector3> ListOrgOffset = new List<Vector3>();
		/// <summary>
		/// Last hit point whose centre tile was reachable; Show resets its y to negative infinity
		/// before each use.
		/// </summary>
		protected Vector3 _lastPos = Vector3.zero;
		[NonSerialized] public TroopUnitCursorData CursorData;

		/// <summary>
		/// Cache
		/// </summary>
		protected NavMeshAgent _Agent;
		protected Troop _lastTroop;
		public MivadorValueChangedNotifyBool WalkableChange = new MivadorValueChangedNotifyBool();

		private void Awake(){
			foreach(var org in ListGrids) {
				ListOrgOffset.Add(org.transform.localPosition);
			}
		}
		void OnEnable() {
			/// 添加至當前的戰鬥狀態機
			CurrentBaseT<Mivador.Core.BattleFSMController>.current.SetSkillIndicator(this);
			OnVisible?.Invoke();
		}
		void OnDisable () {
			OnInvisible ?.Invoke();
		}

		public bool OnConfirm() {
			// A click over UI returns false and leaves the marker open.
			if(GameUtility.IsPointerOverUIObject()) {
				return false;
			}

			// With no agent, no path can be checked, so the ability is cancelled through
			// OnClick(false) and the marker closes.
			if(null == _Agent) {
				OnClick?.Invoke(false, Vector3.zero);
				gameObject.SetActive(false);
				Debug.LogError("Can't perform Select Target Indicator Confirm Action");
				return false;
			}
			// Returning false keeps the marker open so another spot can be picked.
			if(!IsWalkable) {
				return false;
			}
			if(OnClick != null) {
				// A troop that refuses to interrupt its current ability closes the marker without
				// firing OnClick; true ends the ability state, whose exit sends the end message.
				if(_lastTroop != null && !_lastTroop.InterruptAbility()) {
					gameObject.SetActive(false);
					return true;
				}
				OnClick(true, _lastPos);
			}
			gameObject.SetActive(false);
			// Even with no OnClick listener, the marker closes and the end message is still sent.
			Share<MessageCenter>.shared.SendMessage("WM.TROOPABILITY.INDICATOR.END", _lastTroop, null);
			return true;
		}

		void CheckWalkable(){
			Vector3 MousePos = Input.mousePosition;
			RaycastHit raycastHit;
			// Uses the game camera controller's camera when present, otherwise Camera.main, and
			// hits only the Assist, Ground and TransparentX layers. A miss marks the spot
			// unwalkable and leaves the marker where it was.
			if(Physics.Raycast((bool)CurrentBaseT<LORVIRA.CameraController>.current ? CurrentBaseT<LORVIRA.CameraController>.current.Cam.ScreenPointToRay(MousePos) : Camera.main.ScreenPointToRay(MousePos), out raycastHit, float.PositiveInfinity, LayerMask.GetMask(new string[]{"Assist", "Ground", "TransparentX"}))) {
				var MouseSelectPos = (NormalizedMousePos) ? GameUtility.NormalizePositionV3(raycastHit.point) : raycastHit.point;
				transform.position = MouseSelectPos + Vector3.up * 0.02f;
				// Only grid 0 decides IsWalkable and _lastPos; the other grids are coloured, but
				// their results are discarded.
				IsWalkable = UpdateGrid(_Agent, MouseSelectPos, 0);
				if(IsWalkable) {
					_lastPos = MouseSelectPos;
				}
				// 繪製 AbilityRangeIndicator.ListGrids[1...]
				// 藉由射線起始位置的平移向量計算而得的
				for(int i = 1; i < ListGrids.Count; ++i) {
					// Example: a grid with local offset (1,0,0) and a hit at (3.2,0,5) is checked
					// at NormalizePositionV3 of (4.2,0,5).
					UpdateGrid(_Agent, GameUtility.NormalizePositionV3(MouseSelectPos + ListOrgOffset[i]), i);
				}

			} else {
				IsWalkable = false;
			}
		}
		public bool OnCancel() {
			gameObject.SetActive(false);
			Share<MessageCenter>.shared.SendMessage("WM.TROOPABILITY.INDICATOR.END", _lastTroop, null);
			return true;
		}
		void Update() {
			CheckWalkable();
			// Over UI, the marker is hidden with zero scale instead of being deactivated, so
			// Update and the reachability checks keep running.
			if(GameUtility.IsPointerOverUIObject()) {
				gameObject.transform.localScale = Vector3.zero;
			} else {
				gameObject.transform.localScale = Vector3.one;
			}
			WalkableChange.Value = IsWalkable;
		}

		public void Show(Troop t, NavMeshAgent agent) {
			_lastTroop = t;
			_Agent = agent;
			_lastPos.y = float.NegativeInfinity;
			gameObject.SetActive(true);
		}

		bool UpdateGrid(NavMeshAgent agent, Vector3 pos, int index) {
			bool isWalkable = false;
			// An out-of-range index reports unwalkable without touching any tile.
			if(index < 0 || index >= ListGrids.Count) {
				return isWalkable;
			}
			// CAUTION! 一個 GameObject 不能同時掛載 MeshRenderer 和 SpriteRenderer
			SpriteRenderer part = ListGrids[index]?.GetComponentInChildren<SpriteRenderer>();
			MeshRenderer partM = ListGrids[index]?.GetComponentInChildren<MeshRenderer>();
			// Mesh tiles are recoloured through a property block that is read, changed and written
			// back, so the shared material is not edited.
			MaterialPropertyBlock pb = new MaterialPropertyBlock();
			if(partM != null) {
				partM.GetPropertyBlock(pb);
			}
			if(null == part && null == partM) {
				return isWalkable;
			}
			NavMeshPath path = new NavMeshPath();
			// The path query sits between a link request for the local player's group and the
			// release of that request.
			var ossLinkReqNumber = Singleton<GateLinkMgr>.shared.RequestLinkUpdate(Singleton<SWSNetworkManager>.shared.LocalPlayerGroupID);
			// An agent off the NavMesh short-circuits, so CalculatePath is not called and the tile
			// counts as unwalkable.
			var ret = agent.isOnNavMesh
			&& agent.CalculatePath(pos, path)
			;
			Singleton<GateLinkMgr>.shared.ReleaseLinkReq(ossLinkReqNumber);
			if(part != null) {
				part.transform.position = pos + Vector3.up * 0.1f;
			}
			if(partM != null) {
				partM.transform.position = pos + Vector3.up * 0.1f;
			}
			// Only PathComplete counts as walkable; partial or invalid paths are coloured as not
			// walkable.
			if(ret && path.status == NavMeshPathStatus.PathComplete) {
				// Part Of The Ground Is OK To Walk
				if(part != null) {
					part.color = ColWalkable;
				}
				if(partM != null) {
					pb.SetColor("_Color", ColWalkable);
				}
				isWalkable = true;
			} else {
				// Part Of The Ground Is NOT SO OK To Walk
				if(part != null) {
					part.color = ColNotWalkable;
				}
				if(partM != null) {
					pb.SetColor("_Color", ColNotWalkable);
				}
				isWalkable = false;
			}
			if(partM != null) {
				partM.SetPropertyBlock(pb);
			}
			return isWalkable;
		}
		/// <summary>
		/// Fired from OnEnable and OnDisable respectively.
		/// </summary>
		public Action OnInvisible, OnVisible;
	}
}
