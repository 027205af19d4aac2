/*
 * Finds the TroopUnits a unit can see and caches them, refreshing at most once every
 * UpdateInterval seconds unless a refresh is forced. Start finds the owning TroopUnit, an optional
 * player radar range and a ranged-unit range bonus, and puts a default view cone at index 0.
 * DetectTargets builds a radar volume through GetRadarVolume and asks TroopUnitMgr for candidates.
 * It adds the troop's nearest targets, cuts the candidates to the cone around the unit's heading,
 * then drops dead, wrong-team and IsUnitOnCarrier units. Start must run before DetectTargets,
 * TargetWithinRadar or currentViewAngleCos, because all three use what it sets.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Rewired.ComponentControls;

namespace Mivador.Unit
{
	public class TroopUnitDetectTargetsBase : MonoBehaviour, IDetectionProvider, IOverwriteBattleData
	{
		/// <summary>
		/// One view cone per command. ViewAngle is the full cone in degrees, and ViewAngleCos,
		/// filled in Start, is the cosine of half of it; for example 90 gives cos 45° ≈ 0.707.
		/// </summary>
		[Serializable]
		public class DetectViewAngleConfigure
		{
			public TroopCommandEnum Command = TroopCommandEnum.MOVE;
			public float ViewAngle = 90.0f;
			[HideInInspector]
			public float ViewAngleCos;
		}

		public DetectionType DetectionType { get; set; } = DetectionType.Enemy;

		/// <summary>
		/// 是否包括部队雷达探测的结果
		/// </summary>
		[Header("是否包括部队雷达探测的结果")]
		public bool InCludeTroopDetection = true;
		/// <summary>
		/// 探测结果　UpdateInterval 秒更新一次缓存
		/// </summary>
		[Header("探测结果 UpdateInterval 秒更新一次缓存")]
		public float UpdateInterval = 0.1f;
		/// <summary>
		/// 默认视线角度范围
		/// </summary>
		[Header("默认视线角度范围")]
		public float DefaultDetectViewAngle = 360;

		[SerializeField] protected bool EnableDebugging;
		/// <summary>
		/// Falls back in Start to the shared default preferences, and is read only there, to look
		/// up a player radar range.
		/// </summary>
		private TroopUnitPreferences Preference;

		/// <summary>
		/// 视线角度范围
		/// </summary>
		public List<DetectViewAngleConfigure> ListDetectViewAngle = new List<DetectViewAngleConfigure>();

		/// <summary>
		/// 雷达探测方式，矩形盒 或者 球形
		/// </summary>
		[Header("雷达探测方式，矩形盒 或者 球形")]
		public TroopUnitMgr.DetectTypeEnum DetectVolumeType = TroopUnitMgr.DetectTypeEnum.Cylinder;

		/// <summary>
		/// 雷达探测距离，DetectRange.y < 0，则禁止雷达探测
		/// </summary>
		[Header("雷达探测距离，DetectRange.y < 0，则禁止雷达探测")]
		public Vector2 DetectRange = new Vector2(0, 2.5f);
        /// <summary>
        /// 因部队名称而设置的探测范围
        /// </summary>
        private Vector2 PlayerDetectRange = new Vector2(0, 0);
        /// <summary>
        /// Extra reach added to range.y. It is set once in Start and stays zero without a parent
        /// troop, for non-RANGE units, when DetectRange.y is not positive, or when the property
        /// read throws.
        /// </summary>
        private Vector2 IncreaseRange = new Vector2(0, 0);

		/// <summary>
		/// Player units use the range found in Start, but only if the preference lookup succeeded;
		/// every other case, including a missing TroopUnit, uses DetectRange.
		/// </summary>
		public Vector2 UnitDetectRange
		{
			get
			{
					if (usePlayerDetectRange && _tu != null && _tu.IsPlayerUnit)
					{
						return PlayerDetectRange;

					}

				    return DetectRange;
			}
		}

		/// <summary>
		/// 雷达探测高度,如果探测方式为球形， 此项无效
		/// </summary>
		[Header("雷达探测高度,如果探测方式为球形， 此项无效")]
		public Vector2 DetectHeightRange = new Vector2(-2.5f, 2.5f);

		[Header("单位位置每升高一米， 则探测距离增加 DetectRangeEnhanced 米")]
		public float DetectRangeEnhanced;

		/// <summary>
		/// 雷达探测目标类型
		/// </summary>
		[Header("雷达探测目标类型")]
		public TroopUnit.TroopUnitTypeEnum DetectTargetUnitType;
		
		/// <summary>
		/// 雷达探测结果是否按距离排序　<br />
		/// NON：不排序<br />
		/// PART：仅前 n 个目标排序<br />
		/// FULL：全部排序
		/// </summary>
		[Header("雷达探测结果是否按距离排序")]
		[Header("NON：不排序")]
		[Header("PART：仅前 n 个目标排序")]
		[Header("FULL：全部排序")]
		public TroopUnitMgr.SortTypeEnum ResultSortType = TroopUnitMgr.SortTypeEnum.PART;
		
		protected TroopUnit _tu;
        private bool usePlayerDetectRange;

		/// <summary>
		/// Callers get this same list instance, so its contents change on the next DetectTargets or
		/// ClearCache call.
		/// </summary>
		protected List<TroopUnit> _listTargets = new List<TroopUnit>(32);
		public List<TroopUnit> ListTargets => _listTargets;

		/// <summary>
		/// Radar hits before the view-cone cut, plus the troop's nearest targets; exposed through
		/// Candidate.
		/// </summary>
		protected List<TroopUnit> _listTargetsCandidate = new List<TroopUnit>(32);
		protected float _timer;

		protected Vector2 _DetectViewAngle = Vector2.zero;
		
		protected virtual void Start()
		{
			// Searched upward, so the detector can sit on a child of the unit. If nothing is
			// found, DetectTargets always returns an empty list.
			_tu = GetComponentInParent<TroopUnit>();

			// 初始化部队单位偏好设置
			if (Preference == null)
			{
				Preference = MapEditPreferencesBase<TroopUnitPreferences>.DefaultPreference;
			}

			// usePlayerDetectRange keeps the result of the lookup, so UnitDetectRange ignores
			// PlayerDetectRange when no entry was found.
			if (Preference != null && _tu != null)
			{
				
                //  通过 handle对应的 “手牌名称”查询得到 雷达探测范围
                usePlayerDetectRange = Preference.TryGetPlayerRadarRange(HeroKeys.GetTypeByKey(_tu.TroopUnitKey), out PlayerDetectRange);



			}


			// 远程单位按部队特性增加探测距离
			if (null != _tu?.ParentTroop && _tu.TroopUnitType == TroopUnit.TroopUnitTypeEnum.RANGE && DetectRange.y > 0)
			{
				// Any exception from the property read is swallowed. Example: a trait value of 2
				// with GridSize.x of 1.5 adds 3 to the reach.
				try
				{
					float range = _tu.ParentTroop.Property("HeroTraitArcherIncreaseRange", 0f);
					IncreaseRange = new Vector2(0, range * GameUtility.GridSize.x);
				}
				catch
				{
				}
			}

			DetectViewAngleConfigure config;
			// 默认视线
			config = new DetectViewAngleConfigure();
			// The default entry uses NONE and sits at index 0, so currentViewAngleCos falls back
			// to it. Inserting it keeps the configured entries after it.
			config.Command = TroopCommandEnum.NONE;
			config.ViewAngle = DefaultDetectViewAngle;
			if (ListDetectViewAngle.Count == 0)
			{
				ListDetectViewAngle.Add(config);
			}else{
				ListDetectViewAngle.Insert(0, config);
			}
			
			foreach (var obj in ListDetectViewAngle)
			{
				// Half the angle, because the cone opens to both sides of the heading. 360 gives
				// cos 180° = -1, which DetectTargets treats as no cut at all.
				obj.ViewAngleCos = Mathf.Cos(Mathf.Deg2Rad * obj.ViewAngle / 2);
			}
		}

		protected float currentViewAngleCos
		{
			get
			{
				// Searched from the end, so a later entry for the same command wins. A dead or
				// missing unit uses index 0.
				if (_tu != null && _tu.IsUnitAlive)
				{
                    // 逆序查找，以最后一个条件，进行匹配
					for(int i = ListDetectViewAngle.Count - 1; i >= 0; i--){
						if (_tu.UnitCommand == ListDetectViewAngle[i].Command)
						{
							return ListDetectViewAngle[i].ViewAngleCos;
						}
					}
				}
				return ListDetectViewAngle[0].ViewAngleCos;
			}
		}
		
		public virtual void ClearCache()
		{
			// Because the timer restarts, DetectTargets returns an empty list until UpdateInterval
			// has passed again. This holds unless it is called with forceUpdate or the troop has
			// locked targets.
			_timer = Time.time;
			_listTargets.Clear();
		}

		public virtual void SetCommand(TroopCommandEnum order, object w, object l)
		{
		}

		/// <summary>
		/// Uses the same volume as DetectTargets, but with no view cone or team check. A sphere
		/// compares full 3D distance; other types compare horizontal distance and height difference
		/// separately. Example: range (0, 2.5) with height (-2.5, 2.5) rejects a target 2 m away
		/// but 3 m higher.
		/// </summary>
		public bool TargetWithinRadar(TroopUnit target)
        {
			var (isTroop, type, range, height) = GetRadarVolume();

			if (type == TroopUnitMgr.DetectTypeEnum.Sphere)
            {
				float dist = (_tu.transform.position - target.transform.position).sqrMagnitude;
				return dist >= range.x * range.x && dist <= range.y * range.y;
            }

			var horizonOffset = GameUtility.HorizonOffset(_tu.transform.position, target.transform.position);
			var sqrMag = horizonOffset.sqrMagnitude;
			var dH = target.transform.position.y - _tu.transform.position.y;
			return sqrMag >= range.x * range.x
				&& sqrMag <= range.y * range.y
				&& dH >= height.x
				&& dH <= height.y;
        }

		public List<TroopUnit> Candidate { get { return _listTargetsCandidate; } }

		/// <summary>
		/// The height bonus applies only above y = 0, and a troop-supplied RadarDetectRange is not
		/// used here. Example: 2.5 at y = 2 with DetectRangeEnhanced 0.5 gives 3.5 before
		/// IncreaseRange.
		/// </summary>
		public float MaxDetectRange
		{
			get
			{
				var increaseHeight = 0f;
				if (transform.position.y > 0)
				{
					increaseHeight += transform.position.y * DetectRangeEnhanced;
				}

				// IncreaseRange (the archer trait) is counted here and is also added in
				// GetRadarVolume, so the actual detection includes it.
				increaseHeight += IncreaseRange.y;

                return UnitDetectRange.y + increaseHeight;
			}
		}

		// isTroop, type, range, height
		protected (bool, TroopUnitMgr.DetectTypeEnum, Vector2, Vector2) GetRadarVolume()
        {
			// When the troop property RadarCustomData is true, the troop's radar properties
			// override type, range and height, with this component's values as defaults. The first
			// tuple item reports this case.
			var isTroop = _tu?.ParentTroop?.Property("RadarCustomData", false) ?? false;
			var type = isTroop ? _tu.ParentTroop.Property("RadarDetectTypeEnum", DetectVolumeType): DetectVolumeType;
			var range = isTroop ? _tu.ParentTroop.Property("RadarDetectRange", UnitDetectRange): UnitDetectRange;
			var height = isTroop ? _tu.ParentTroop.Property("RadarDetectHeight", DetectHeightRange): DetectHeightRange;

			// Only the outer bound range.y grows, by DetectRangeEnhanced per metre above zero;
			// range.x stays as given.
			if (transform.position.y > 0)
			{
				range.y += transform.position.y * DetectRangeEnhanced;
			}

			range.y += IncreaseRange.y;

			return (isTroop, type, range, height);
		}

		public virtual List<TroopUnit> DetectTargets(bool forceUpdate = false)
		{
			if (EnableDebugging)
			{
                Debug.Log("Enter Debuging");
			}
			if(_tu == null || ! _tu.IsUnitAlive)
			{
				_listTargets.Clear();
				return _listTargets;
			}

			//  部队锁定了目标单位时，只检测锁定的单位
			if (_tu.ParentTroop != null && _tu.ParentTroop.LockTargetUnits.Count > 0)
			{
				// Locked targets skip the timer, radar, cone and all later filters. They are
				// returned nearest first by AgentPosition and mirrored into the candidates.
				_listTargetsCandidate.Clear();
				_listTargets.Clear();
				_listTargets.AddRange(_tu.ParentTroop.LockTargetUnits);
				_listTargets.Sort((TroopUnit a, TroopUnit b) =>
				{
					return (transform.position - a.AgentPosition).sqrMagnitude < (transform.position - b.AgentPosition).sqrMagnitude ? -1 : 1;
				});
				_listTargetsCandidate.AddRange(_listTargets);
				return _listTargets;
			}


			// Abs lets the interval elapse even if _timer is ahead of Time.time. Between refreshes
			// the cached list is only re-filtered below.
			if (Mathf.Abs(Time.time - _timer) >= UpdateInterval || forceUpdate)
			{
				_listTargets.Clear();
				_listTargetsCandidate.Clear();
				_timer = Time.time;
				var (isTroop, type, range, height) = GetRadarVolume();

				// The Friend bit picks allied radar hits; the team filter below checks the exact
				// DetectionType value.
				bool isFriend = (DetectionType & DetectionType.Friend) != 0;
				Singleton<TroopUnitMgr>.shared.NearestUnits(_tu, range, height, isFriend, type, DetectTargetUnitType, ResultSortType, _listTargetsCandidate);

				if (InCludeTroopDetection && !isTroop)
                {
					if (_tu.ParentTroop != null && _tu.ParentTroop.ListNearestTarget != null && _tu.ParentTroop.ListNearestTarget.Count > 0)
					{
						_listTargetsCandidate.AddRange(_tu.ParentTroop.ListNearestTarget);
					}
				}
                float viewAngleCos = currentViewAngleCos;
				// A cosine at or below -1 means a 360° cone, so every candidate passes without any
				// heading being computed.
				if (Mathf.Approximately(viewAngleCos, -1) || viewAngleCos <= -1)
				{
					_listTargets.AddRange(_listTargetsCandidate);
				}
				else
				{
					// While a path is pending, the heading points toward the destination. Within
					// stopping distance, it is the unit's forward if the unit has a path or is
					// stationary; otherwise it points toward the steering target. Arrived,
					// pathless and still moving leaves dest zero, so the dot product is 0 and only
					// cones of 180° or more pass.
					Vector3 dest = Vector3.zero;
					if (!_tu.Agent.pathPending)
					{
						if (_tu.Agent.remainingDistance <= _tu.Agent.stoppingDistance)
						{
							if (_tu.Agent.hasPath || _tu.Agent.velocity.sqrMagnitude == 0)
							{
								dest = _tu.transform.forward;
							}
						}
						else
						{
							dest = GameUtility.HorizonOffset(_tu.Agent.steeringTarget, _tu.AgentPosition).normalized;
						}
					}
					else
					{
						dest = (_tu.Agent.destination - _tu.AgentPosition).normalized;
					}
					
					foreach (var target in _listTargetsCandidate)
					{
						if(target == null)continue;

						var direction = GameUtility.HorizonOffset(target.AgentPosition, _tu.AgentPosition).normalized;
						// Example: a 90° cone keeps only targets within 45° of the heading.
						if(Vector3.Dot(dest, direction) >= viewAngleCos)
						{
							_listTargets.Add(target);
						}
					}
				}
			}

            // Runs on every call, refreshed or not, so dead units drop out of the cached results.
            // Going backward keeps indices valid while removing.
            bool only_melee = (_tu.TroopUnitType & TroopUnit.TroopUnitTypeEnum.MELEE) != 0;
			for (int i = _listTargets.Count - 1; i >= 0; i--)
			{
				var target = _listTargets[i];
				if (target == null || !target.IsUnitAlive)
				{
					_listTargets.RemoveAt(i);
					continue;
				}
				// Only the exact values Enemy or Friend trigger a team check; any other value
				// keeps both sides.
				switch (DetectionType)
                {
					case DetectionType.Enemy:
						if (TroopTeamMgr.InSameTeam(_listTargets[i].GroupID, _tu.GroupID))
						{
							_listTargets.RemoveAt(i);
							continue;
						}
						break;
					case DetectionType.Friend:
						if(!TroopTeamMgr.InSameTeam(_listTargets[i].GroupID, _tu.GroupID))
						{
							_listTargets.RemoveAt(i);
							continue;
						}
						break;
				}
				if (only_melee && _listTargets[i].IsUnitOnCarrier)
				{
					_listTargets.RemoveAt(i);
				}
			}
			// For units with the MELEE bit set, this also removes candidates whose parent troop's
			// transform has a parent.
			for (int i = _listTargetsCandidate.Count - 1; i >= 0; i--)
			{
				if (_listTargetsCandidate[i] == null || !_listTargetsCandidate[i].IsUnitAlive)
				{
					_listTargetsCandidate.RemoveAt(i);
					continue;
				}
				if(only_melee && _listTargetsCandidate[i].ParentTroop != null && _listTargetsCandidate[i].ParentTroop.transform.parent != null)
				{
					_listTargetsCandidate.RemoveAt(i);
					continue;
				}
			}

			return _listTargets;
		}

		private void OnDrawGizmosSelected()
		{
			// Draws the configured volume only: no troop overrides or range bonuses, and the
			// sphere uses DetectRange.y.
			if(DetectVolumeType == TroopUnitMgr.DetectTypeEnum.Cylinder)
			{
				Gizmos.DrawWireCube(Center,HalfExtent * 2);
			}
			else if(DetectVolumeType == TroopUnitMgr.DetectTypeEnum.Sphere)
			{
				Gizmos.DrawWireSphere(transform.position ,DetectRange.y );
			}
		}

		private Vector3 Center
		{
			get
			{
				// Midpoint of the height band: (-2.5, 2.5) centres the box on the unit, while (0,
				// 4) centres it 2 above.
				return transform.position + (DetectHeightRange.y + DetectHeightRange.x) * 0.5f * Vector3.up;
			}
		}

		private Vector3 HalfExtent
		{
			get
			{
				// Half-height example: (-2.5, 2.5) gives 2.5. Horizontally the box is a square of
				// half-size UnitDetectRange.y, not a cylinder.
				return new Vector3(UnitDetectRange.y, (DetectHeightRange.y - DetectHeightRange.x) * 0.5f, UnitDetectRange.y);
			}
		}

		/// <summary>
		/// Overlaps the configured box or sphere into the caller's buffer, triggers included.
		/// Returns the count written, which is at most results.Length, and 0 for other volume
		/// types.
		/// </summary>
		public int DetectDamage(int mask, Collider[] results) {
			int find = 0;
			if (DetectVolumeType == TroopUnitMgr.DetectTypeEnum.Cylinder)
			{
				find = Physics.OverlapBoxNonAlloc(Center, HalfExtent, results, Quaternion.identity, mask, QueryTriggerInteraction.Collide);
			}
			else if (DetectVolumeType == TroopUnitMgr.DetectTypeEnum.Sphere)
			{
				find = Physics.OverlapSphereNonAlloc(transform.position, UnitDetectRange.y, results, mask, QueryTriggerInteraction.Collide);
			}
			return find;
		}


		/// <summary>
		/// 额外修饰战斗数据
		/// </summary>
		/// <param name="data"></param>
		public void OverwriteBattleData(UnitBattleDataItem data)
		{

			// Player units still use PlayerDetectRange, and IncreaseRange is not recomputed.
			if (data == null) return;

			// 重新覆盖雷达探测范围
			DetectRange = data.RadarDetectRange;

		}
	}
}
