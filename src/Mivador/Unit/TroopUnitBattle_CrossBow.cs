/*
 * Drives a crossbow troop unit's combat in two modes: an AI loop and a player-possessed mode.
 * CoBattle runs as a repeating coroutine. Each pass refreshes targets and nearby buildings and
 * lets HandleCommand decide whether to wait. It then chooses a close-range special attack
 * (CoBattleAttackSpecialMode), a ranged shot (CoBattleAttack, then CoCrossBowAttack, then
 * CreateArrow) or a retreat (CoBattleStalemate) that repositions around the target on the NavMesh.
 * When possessed, StartAiming hooks steady_attack_event callbacks that move aim_status through
 * PreAim and Steady. PossessAimingAttack then fires from Steady, and PossessAttack performs a
 * kick. StartBattle restarts everything through CoResetBattleCoroutine, while fields such as
 * TargetSeeking, m_listBuildings and m_fireCount_CheckShouldReload carry state between these
 * coroutines.
 */
using UnityEngine;
using System.Collections;
using Mivador.AnimationEvent;
using Photon.Pun;


namespace Mivador.Unit {
	/// <summary>
	/// Builds on the ranged battle base; aim_status from the base gates which possessed action may
	/// run, and PossessAttack, StartAiming and PossessAimingAttack each check it before acting.
	/// </summary>
	public class TroopUnitBattle_CrossBow : TroopUnitBattleRange {
		[HeaderAttribute ("装填音效P1")]
		// 声音
		public TroopUnitSoundProfile SEReload = new TroopUnitSoundProfile ("Unit_NB", "Unit_NB_Atk_Nu_PickUp_P1");
		[HeaderAttribute ("放箭音效P1")]
		public TroopUnitSoundProfile SERelease = new TroopUnitSoundProfile ("Unit_NB", "Unit_NB_Atk_Nu_Shot_P1");
		/// <summary>
		/// Read once in OnAwake: when true the parent troop gets Troop.KEEP_FORMATION, and CoBattle
		/// skips its retreat branch for troops holding that property.
		/// </summary>
		public bool KeepFormation = false;
		/// <summary>
		/// OnAwake forces this to false, so the inspector value never survives into play.
		/// </summary>
		[HideInInspector]
		public bool OnlyBattleAfterReachDestination = true;	// 是否在建立目的地之后才会发起攻击
		[HeaderAttribute("箭矢预制体")]
		public GameObject PrefabArrow;	// 箭矢
		[HeaderAttribute("射击之后，上弹动作时间, 单位:秒 ( 总停留时间 = 上弹动作时间 + 射击动画时长(1s左右))")]
		public float ReloadDuration = 1f;
		[HeaderAttribute("每射击 n 次， 播放上弹动画")]
		public int ReloadEveryNFires = 1;
		[HeaderAttribute("箭矢发射位置")]
		public Transform FirePos;
		[HeaderAttribute("箭矢速度")]
		public float ArrowSpeed = 12f;
		[HeaderAttribute("箭矢风阻(箭矢逐渐减速)")]
		public float Windage = 1.5f;
		[HeaderAttribute("逃离时移动速度")]
		public Vector2 StalemateSpeedVector2 = new Vector2(1.5f, 2f);
		[HeaderAttribute("逃离持续时间")]
		public Vector2 StalemateDuration = new Vector2(2f, 3f);
		[HeaderAttribute("手动瞄准位置修正参数")]
		[SerializeField]
		private float CrosshairFix = 0.1f;
		[SerializeField]
		private Vector3 cross_hair_fix_zoom = new Vector3(0.8f, 3f, 0f);
		[SerializeField]
		private Vector3 cross_hair_fix_zoom_topview = new Vector3(0.8f, 1.5f, 0f);
		[SerializeField]
		private Vector3 cross_hair_firepos_fix = new Vector3(0, 0.35f, 0);
		[HeaderAttribute("手动瞄准抖动角度参数")]
		[SerializeField]
		private float CrosshairDitheringAngle = 90f;	// 高于这个角度时，会出现抖动
		[SerializeField]
		private float CrosshairMaxAngle = 30f;
		/// <summary>
		/// Used only by PossessAttack: its WeaponDetectionDelay sets the wait before CheckAttackBox
		/// samples a single hit.
		/// </summary>
		[HeaderAttribute("踢人攻击判定模块")]
		[SerializeField]
		protected TroopUnitWeaponDetection MeeleWeaponDetection;	

		/// <summary>
		/// StartAiming hooks its OnAttackTrigger, OnPreAttack, OnSteady and OnAfterAttack
		/// callbacks; those callbacks are what advance aim_status while aiming.
		/// </summary>
		[SerializeField]
		UnitAnimationSteadyAttackEvent steady_attack_event;

		/// <summary>
		/// Rebuilt on every CoBattle pass from building units within 5 units, and index 0 is
		/// treated as the nearest. It is replaced by the troop's locked targets when the first
		/// locked target is a building. It stays null until the first pass, which
		/// GetTargetIncludingBuilding tolerates through IsNullOrEmpty.
		/// </summary>
		protected System.Collections.Generic.List<TroopUnit> m_listBuildings;
		/// <summary>
		/// Supplies IKLeftHand, which the shot code moves along the arrow's flight direction, and
		/// IKPercent, which blends that pose in and out.
		/// </summary>
		protected AnimationEvent.CrossBowAnimationEvent _cbae;
		protected Mivador.Animation.AnimatorHelper _animator = new Mivador.Animation.AnimatorHelper();
		/// <summary>
		/// Starts at the midpoint of the speed range and is overwritten by every CoBattleStalemate
		/// call with that retreat's chosen speed.
		/// </summary>
		protected float m_CurStalemateSpeed = 0f;	// 当前逃离时的移动速度
		protected override float CurStalemateSpeed { get { return m_CurStalemateSpeed; } }

		/// <summary>
		/// Kept so CoResetBattleCoroutine can cancel a pending arrow spawn when a local troop
		/// restarts its battle mid-shot.
		/// </summary>
		private LORVIRA.LORVIRAEase _lastCreateArrowEase;
		/// <summary>
		/// Counts shots since the last reload; reset to 0 whenever a shot triggers the Reload
		/// animation.
		/// </summary>
		private int m_fireCount_CheckShouldReload = 0;	// 射击次数
		/// <summary>
		/// Set false at the start of CoBattleAttackSpecialMode and true only once the melee strike
		/// step runs; CoBattle reads it to decide whether to back off afterwards.
		/// </summary>
		private bool m_lastAttackSpecialModeSuccess = false;

		/// <summary>
		/// Editor aid: while selected, draws a line from the unit to its current valid target.
		/// </summary>
		void OnDrawGizmosSelected () {
			if (IsTargetValid) {
				Debug.DrawLine (TroopUnitReference.gameObject.transform.position, TargetSeeking.gameObject.transform.position);
			}
		}

		/// <summary>
		/// Copies tuning from a data row; a null row leaves every current value in place.
		/// m_CurStalemateSpeed becomes the midpoint of the new speed range, so a StalemateSpeed of
		/// (1, 3) gives 2.
		/// </summary>
		public override void OverwriteBattleData (UnitBattleDataItem data) {
			if (data == null) {
				return;
			}
			AttackInterval = data.AttackInterval;
			StalemateDistance = data.StalemateDistance;
			StalemateSpeedVector2 = data.StalemateSpeed;
			ArrowSpeed = data.RangeArrowSpeed;
			Windage = data.RangeArrowWindage;
			StalemateDuration = data.RangeStalemateDuration;
			m_CurStalemateSpeed = (data.StalemateSpeed.x + data.StalemateSpeed.y) / 2f;
		}

		/// <summary>
		/// TroopUnitReference must be a TroopUnitCrossBow: the as-cast below yields null otherwise,
		/// and the member assignment then throws before the rest of setup runs.
		/// </summary>
		protected override void OnAwake () {
			OnlyBattleAfterReachDestination = false;
			_targetSeekingValidChanged.OnValueChanged += delegate (bool arg, bool arg1) {
				return;
			};
			(TroopUnitReference as TroopUnitCrossBow).Battle_CrossBow = this;
			_cbae = TroopUnitReference.GetComponent<AnimationEvent.CrossBowAnimationEvent> ();
			_animator.Init (TroopUnitReference.gameObject);
			if (KeepFormation) {
				TroopUnitReference.ParentTroop.AddProperty (Troop.KEEP_FORMATION);
			}
			// Adds BUILDING_UNIT to the unit's extra target types so buildings can be picked as
			// targets alongside enemy units.
			TroopUnitReference.AdditionalTargetBuildingType |= TroopUnit.TroopUnitTypeEnum.BUILDING_UNIT;
			m_CurStalemateSpeed = (StalemateSpeedVector2.x + StalemateSpeedVector2.y) / 2f;
		}

		/// <summary>
		/// Clears the reset handle so a later StartBattle does not try to stop a coroutine from
		/// before the disable.
		/// </summary>
		void OnDisable () {
			_lastCoResetBattleCoroutine = null;
		}

		/// <summary>
		/// Per-frame facing only; it runs only for the instance in charge of this view, only when
		/// not paused, and only when a player is not possessing the unit.
		/// </summary>
		void Update () {
			if (!IsInit ()) {
				return;
			}
			// 检测是否负责渲染
			if (!TroopUnitReference.InChargeOfThisView) {
				return;
			}
			if (PauseBattle) {
				return;
			}
			// 面向敌人
			bool _FaceEnemy_ = HasAbilityFaceEnemy;
			// 非手动操控时 
			if (!TroopUnitReference.IsPossess) {
				// Turns toward the unit target, or the first nearby building, with 720 as the turn
				// argument whenever it may face enemies, has radar contact, or is attacking,
				// locked on or dodging.
				if (_FaceEnemy_ || TargetWithinRadar () || TroopUnitReference.TroopUnitStatus == TroopUnit.TroopUnitStatusEnum.TARGET_ATTACK || TroopUnitReference.TroopUnitStatus == TroopUnit.TroopUnitStatusEnum.TARGET_LOCK || TroopUnitReference.TroopUnitStatus == TroopUnit.TroopUnitStatusEnum.DODGE) {
					LookAtTroopUnitTarget (GetTargetIncludingBuilding (), 720f);
				}
				// With no path and nothing to shoot, it faces the troop or the troop's nearest
				// target instead, so idle units still orient.
				if (!Agent.hasPath && null == GetTargetIncludingBuilding ()) {
					LookAtTroopOrTroopNearestTarget (720f);
				}
				// Speed updates also run only on this non-possessed path.
				UpdateSpeed ();
			}
		}

		/// <summary>
		/// Priority: a valid TargetSeeking first, then the first entry of m_listBuildings,
		/// otherwise null.
		/// </summary>
		private TroopUnit GetTargetIncludingBuilding () {
			// 检测攻击目标是否有效
			if (IsTargetValid) {
				return TargetSeeking;
			} else if (!m_listBuildings.IsNullOrEmpty ()) {
				return m_listBuildings [0];
			}
			return null;
		}

		protected override void OnBattleMsg (string msg, object w, object l) {
			// Messages are ignored while attacking, so an incoming shot cannot interrupt a firing
			// sequence.
			if (TroopUnitReference.TroopUnitStatus == TroopUnit.TroopUnitStatusEnum.TARGET_ATTACK) {
				return;
			}
			var tu = w as TroopUnit;
			if (tu == null) {
				return;
			}
			// Any message from a unit makes the sender the target, even messages that match
			// neither name below; only those two names switch the status to DODGE.
			TargetSeeking = tu;
			if (msg == "WILLUNDERATTACK") {
				TroopUnitReference.TroopUnitStatus = TroopUnit.TroopUnitStatusEnum.DODGE;
			} else if (msg == "UNDERATTACK") {
				TroopUnitReference.TroopUnitStatus = TroopUnit.TroopUnitStatusEnum.DODGE;
			}
		}

		protected override void OnUnitCommonEvent (string eventName, object w, object l) {
			if (eventName == "DropEnd") {
				// Random.Range(0, 100) above 70 shows the emotion on roughly 30% of landings.
				if (Random.Range (0f, 100f) > 70f) {
					Share<Mivador.Emotion.EmotionMgr>.Instance ("Shield").ShowEmotion (TroopUnitReference, "Angry", null, 3f);
				}
			}
		}

		/// <summary>
		/// Spawns one arrow aimed at targetPos and hands it the unit's damage and group.
		/// CoCrossBowAttack calls it with maxErrors 0, so its own scatter adds nothing there.
		/// </summary>
		protected void CreateArrow (Vector3 targetPos, GameObject arrowPrefab, ITroopAbility ability, float maxErrors = 1f) {
			Vector3 firstPos = FirePos.position;
			// Scatter grows with horizontal distance d as Clamp01((d - 6) / 6): no scatter up to 6
			// units, half at 9, full at 12 or more.
			float maxError = Mathf.Clamp01 ((GameUtility.HorizonOffset (firstPos, targetPos).magnitude - 6) / 6);
			targetPos = targetPos + new Vector3 (Random.Range (-maxErrors, maxErrors), 0, Random.Range (-maxErrors, maxErrors)) * maxError;
			Vector3 verloc = Vector3.zero;
			// 如果距离太近，水平投掷
			if (Mathf.Abs ((targetPos - firstPos).y) < GameUtility.GridSize.y) {
				Vector2 speedY_XZ = ProjectileUtility.ProjectileSpeedV (ArrowSpeed, Windage, firstPos, targetPos, Mathf.Tan (15 * Mathf.Deg2Rad));
				Vector3 horiz = GameUtility.HorizonOffset (targetPos, firstPos).normalized;
				// Applies the horizontal speed along the unit direction toward the target and the
				// vertical speed to y.
				verloc = new Vector3 (horiz.x * speedY_XZ.x, speedY_XZ.y, horiz.z * speedY_XZ.x);
			} else {
				verloc = (targetPos - firstPos).normalized * ArrowSpeed;
			}
			var arrow = Instantiate (arrowPrefab);
			arrow.transform.position = firstPos;
			var wa = arrow.GetComponent<WeaponArrow> ();
			wa.DefaultDamage = TroopUnitReference.DefaultDamage;
			wa.GroupID = TroopUnitReference.ParentTroop.GroupID;
			wa.TU = TroopUnitReference;
			var rig = arrow.GetComponent<Rigidbody> ();
			rig.velocity = verloc;
			// Points the arrow along its initial velocity so it leaves nose-first.
			arrow.transform.rotation = Quaternion.LookRotation (rig.velocity, Vector3.up);
			var windSim = arrow.GetComponent<WindageSim> ();
			if (windSim != null) {
				windSim.Windage = Windage;
			}
			// Places the left-hand IK target 2 units along the flight direction so the aiming arm
			// follows the shot.
			_cbae.IKLeftHand.transform.position = firstPos + rig.velocity.normalized * 2f;
			// The ability overrides the arrow after the defaults are set, so its data wins over
			// the unit's damage and settings.
			if (ability != null) {
				ability.OverwriteGameObjectData (arrow, ability.AbilityLevel);
			}
		}

		/// <summary>
		/// 达到最大射程，因为没有弧线飞行特性，所以弓箭在向上方发射的时候，箭择会速度为0,接下来开始下落，因为箭矢尾部带有配重,会改变箭矢方向使箭矢尖端朝下
		/// 固定速度，固定速度，固定速度,箭矢尖端飞行比较有弧度
		/// </summary>
		protected void CreateArrow_MaxRange (Vector3 direction, float max_range, GameObject arrow_prefab, float max_errors = 1f, float damage = -1f, bool using_windage = false) {
			// Spawns 0.5 units from FirePos toward the left hand. The range is jittered by
			// ±max_errors before the parabola velocity is solved; a damage below 0 means the
			// unit's default.
			Vector3 first_pos = FirePos.position + (_cbae.IKLeftHand.position - FirePos.position).normalized * 0.5f;
			Vector3 arrow_velocity = ProjectileUtility.ProjectileVelocity_Range_Parabola (max_range + Random.Range (-max_errors, max_errors), direction);
			var arrow = Instantiate (arrow_prefab);
			arrow.transform.position = first_pos;
			var wa = arrow.GetComponent<WeaponArrow> ();
			wa.DefaultDamage = damage < 0f ? TroopUnitReference.DefaultDamage : damage;
			wa.GroupID = TroopUnitReference.ParentTroop.GroupID;
			wa.TU = TroopUnitReference;
			var rig = arrow.GetComponent<Rigidbody> ();
			rig.velocity = arrow_velocity;
			arrow.transform.rotation = Quaternion.LookRotation (rig.velocity, Vector3.up);
			var windSim = arrow.GetComponent<WindageSim> ();
			if (windSim != null) {
				// Air drag is switched off on this arrow unless using_windage is set, leaving the
				// solved parabola unaltered.
				if (using_windage == false) {
					windSim.enabled = false;
				} else {
					windSim.Windage = Windage;
				}
			}
			_cbae.IKLeftHand.transform.localPosition = FirePos.localPosition + rig.velocity.normalized;
		}

		/// <summary>
		/// 达到最大射程&&限制抛射物弧度到指定角度
		/// </summary>
		protected void CreateArrow_MaxRange_LimitLapse (Vector3 direction, float max_range, float max_lapse, ITroopAbility arrowAbility, float max_errors = 1f, float damage = -1f, bool using_windage = false, Vector3? firepos_offset = null) {
			// The ability's prefab is used when it has one, otherwise PrefabArrow.
			var arrow_prefab = GetArrowPrefab (arrowAbility, PrefabArrow);

			// 方向
			Vector3 aim_dir = Vector3.zero;
			// FirePos is turned toward the crosshair only for the moment needed to place the spawn
			// point; aim_dir here holds that spawn position, not a direction.
			FirePos.LookAt (CurrentBaseT<LORVIRA.PossessController>.current.AimCrosshair.transform.position);
			if (!firepos_offset.HasValue) {
				aim_dir = FirePos.position + (_cbae.IKLeftHand.position - FirePos.position).normalized * 0.5f;
			} else {
				// With an offset, the spawn point is the offset in FirePos's turned local space,
				// so it follows the crosshair direction.
				aim_dir = FirePos.TransformPoint (firepos_offset.Value) + (_cbae.IKLeftHand.position - FirePos.position).normalized * 0.5f;
			}
			// Restores FirePos's local rotation to zero so later reads of FirePos are not left
			// turned toward the crosshair.
			FirePos.transform.localEulerAngles = Vector3.zero;

			// 飞行速度
			Vector3 arrow_velocity = ProjectileUtility.ProjectileVelocity_Lapse_Parabola (
					max_range + Random.Range (-max_errors, max_errors), max_lapse, direction);
			// 通知其他玩家动画播放
			(TroopUnitReference as TroopUnitCrossBow).PunPossessFireArrow_OthersJustPlayAnimation (arrowAbility, arrow_velocity, damage < 0f ? TroopUnitReference.DefaultDamage : damage);

			// 创建箭矢
			var arrow = Instantiate (arrow_prefab);
			// Other players are told to replay the shot before this local arrow is made; only this
			// instance creates the arrow object.
			arrow.transform.position = aim_dir;
			var wa = arrow.GetComponent<WeaponArrow>();
			wa.DefaultDamage = damage < 0f ? TroopUnitReference.DefaultDamage : damage;
			wa.GroupID = TroopUnitReference.ParentTroop.GroupID;
			wa.TU = TroopUnitReference;
			var rig = arrow.GetComponent<Rigidbody>();
			rig.velocity = arrow_velocity;
			arrow.transform.rotation = Quaternion.LookRotation (rig.velocity, Vector3.up);
			var windSim = arrow.GetComponent<WindageSim>();
			if (windSim != null) {
				if (using_windage == false) {
					windSim.enabled = false;
				} else {
					windSim.Windage = Windage;
				}
			}
			_cbae.IKLeftHand.transform.localPosition = FirePos.localPosition + rig.velocity.normalized;

			// Applied last so the ability's data overrides the defaults set above.
			if (arrowAbility != null) {
				arrowAbility.OverwriteGameObjectData (arrow, arrowAbility.AbilityLevel);
			}
		}


		/// <summary>
		/// Only the captain draws special arrows. With autoDecreaseAvailableCount set, a charge is
		/// consumed and the troop UI refreshed; e.g. Count 1 returns the ability and leaves 0,
		/// after which calls return null and the default prefab is used.
		/// </summary>
		public ITroopAbility GetArrowAbility (bool autoDecreaseAvailableCount) {
			if (TroopUnitReference.IsCaptain == false) {
				return null;
			}
			if (TroopUnitReference.ParentTroop.ContainsProperty ("AbilityProjetile_SpecialArrow") == true) {
				var ability = TroopUnitReference.ParentTroop.Property<ITroopAbility> ("AbilityProjetile_SpecialArrow", null);
				if (ability != null && ability.Count > 0) {
					if (autoDecreaseAvailableCount) {
						ability.Count -= 1;
						Share<MessageCenter>.shared.SendMessage ("WM.UI.UPDATETROOPABILITY", TroopUnitReference.ParentTroop);
					}
					return ability;
				}
			}
			return null;
		}

		/// <summary>
		/// Falls back to defaultPrefab when there is no ability or the ability has no prefab.
		/// </summary>
		public static GameObject GetArrowPrefab (ITroopAbility abilityArrow, GameObject defaultPrefab) {
			if (abilityArrow == null || null == abilityArrow.AssocatedPrefab) {
				return defaultPrefab;
			}
			return abilityArrow.AssocatedPrefab;
		}

		/// <summary>
		/// One AI shot: start the attack animation, aim the left hand, tell other players, blend
		/// the IK in over 0.333 s, optionally queue a reload, and spawn the arrow after a delay.
		/// The coroutine then holds until the next shot may start.
		/// </summary>
		public IEnumerator CoCrossBowAttack (Vector3 targetPos, ITroopAbility arrowAbility, TroopUnit targetUnit = null, float maxErrors = 1f) {
			GameObject arrowPrefab = GetArrowPrefab (arrowAbility, PrefabArrow);
			_animator.SetTrigger ("Attack");
			_animator.SetInteger ("AttackIndex", 1);
			// IKPercent starts at 0 and the ease below drives it toward 1.
			_cbae.IKPercent = 0f;

			m_fireCount_CheckShouldReload++;
			Vector3 firstPos = FirePos.position;

			if (targetUnit != null) {
				// A unit target overrides the given point with its mass center.
				targetPos = targetUnit.MassCenter;
			}

			// This solve at a tan(50°) slope only orients the left-hand IK; the arrow itself is
			// solved again in CreateArrow.
			Vector2 speedY_XZ = ProjectileUtility.ProjectileSpeedV (ArrowSpeed, Windage, firstPos, targetPos, Mathf.Tan (50f * Mathf.Deg2Rad));
			Vector3 horiz = GameUtility.HorizonOffset (targetPos, firstPos).normalized;
			Vector3 verloc = new Vector3 (horiz.x * speedY_XZ.x, speedY_XZ.y, horiz.z * speedY_XZ.x);
			_cbae.IKLeftHand.transform.position = firstPos + verloc.normalized * 0.7f;
			// Same distance-based scatter as in CreateArrow. It shifts targetPos, which is used
			// for the spawn only when there is no targetUnit, and is also the point sent to other
			// players.
			float maxError = Mathf.Clamp01 ((GameUtility.HorizonOffset (firstPos, targetPos).magnitude - 6) / 6);
			targetPos = targetPos + new Vector3 (Random.Range (-maxErrors, maxErrors), 0, Random.Range (-maxErrors, maxErrors)) * maxError;

			// 同步动作到其他玩家
			if (Singleton<SWSNetworkManager>.shared.IsMultiPlayers == true) {
				// 排除view, 播放箭矢飞行，同时将射击方向告诉其他玩家
				(TroopUnitReference as TroopUnitCrossBow).PunCrossBowAttack_OthersJustPlayAnimation (arrowAbility, targetPos, _cbae.IKLeftHand.transform.position);
			}

			// 用于表现ik的释放
			LORVIRA.LORVIRAEase easeIk = new LORVIRA.LORVIRAEase ();
			easeIk.OnEasing += (float percent) => {
				_cbae.IKPercent = percent;
			};
			easeIk.StartEasing (0.333f, LORVIRA.LORVIRAEase.EaseType.linear, null);

			// 射弹电量
			bool bReload = m_fireCount_CheckShouldReload >= ReloadEveryNFires;
			// With ReloadEveryNFires 2, shots 2, 4, 6 reach this branch; the Reload trigger goes
			// to all clients 0.91 s later, skipped if the unit is gone or dead by then.
			if (bReload == true) {
				m_fireCount_CheckShouldReload = 0;
				LORVIRA.LORVIRAEase ease = new LORVIRA.LORVIRAEase ();
				ease.StartEasing (0.91f, LORVIRA.LORVIRAEase.EaseType.linear, null);
				ease.OnFinish += (() => {
					if (null == this.TroopUnitReference || TroopUnitReference.IsUnitAlive == false) {
						return;
					}
					TroopUnitReference.PunSetTrigger ("Reload", RpcTarget.All);
				});
			}

			// 发射动画播放完毕后开始创建箭矢
			_lastCreateArrowEase = new LORVIRA.LORVIRAEase ();
			// With a unit target, its mass center is read again at spawn time, so the arrow aims
			// where the unit is after the wind-up, not where it was.
			_lastCreateArrowEase.OnFinish += delegate () {
				if (targetUnit == null) {
					CreateArrow (targetPos, arrowPrefab, arrowAbility, 0f);
					TroopUnitReference.UnitSound.PlaySound (SEShooting);
					return;
				} else {
					CreateArrow (targetUnit.MassCenter, arrowPrefab, arrowAbility, 0f);
					TroopUnitReference.UnitSound.PlaySound (SEShooting);
				}
			};
			// The arrow spawns about 0.433 s (0.1 × 4.333334) after the shot starts.
			_lastCreateArrowEase.StartEasing (0.1f * 4.333334f, LORVIRA.LORVIRAEase.EaseType.linear, null);

			// 为下一支箭矢装弹空出时间
			if (TroopUnitReference.ContainProperty ("KeyAbilityReloadWhileMove") == true ||
				bReload == false) {
				// Without a reload wait, it uses WaitForTimeOut with 1 and a predicate that turns
				// false once the targeted unit has died.
				yield return new WaitForTimeOut (1, () => {
					if (targetUnit != null && targetUnit.IsUnitAlive == false) {
						return false;
					}
					return true;
				});
			} else {
				// Reload rounds hold for ReloadDuration + 1 seconds, 2 s by default.
				yield return new WaitForSeconds (ReloadDuration + 1); // 给声音留出播报时间
			}
		}
		/// <summary>
		/// 最后发起攻击 - 检测特殊战损攻击
		/// </summary>
		/// <returns></returns>
		/// <param name="tuTarget">Tu target.</param>
		protected IEnumerator CoBattleAttackSpecialMode (TroopUnit tuTarget) {
			// The flag is cleared first so an aborted run reads as failed; the previous target is
			// saved and restored only at the end of the strike path.
			m_lastAttackSpecialModeSuccess = false;
			TroopUnit preTargetSeeking = TargetSeeking;
			TroopUnitReference.TroopUnitStatus = TroopUnit.TroopUnitStatusEnum.TARGET_ATTACK;
			var attackBuildingDistance = 0.5f;
			// The contact distance is 0.5 + both radii, compared squared; radii 1 and 0.5 give 2,
			// so 4. A building is approached at the point on its radius facing this unit, any
			// other target at its center.
			if ((TroopUnitReference.Agent.destination - tuTarget.transform.position).sqrMagnitude > (attackBuildingDistance + tuTarget.Radius + TroopUnitReference.Radius) * (attackBuildingDistance + tuTarget.Radius + TroopUnitReference.Radius)) {
				Vector3 offset = (transform.position - tuTarget.transform.position).normalized;
				Vector3 des = tuTarget is TroopUnitBuilding ? (tuTarget.gameObject.transform.position + offset * tuTarget.Radius) : tuTarget.gameObject.transform.position;
				TroopUnitReference.SetDestination (des, false, true, false);
			}
			// With more than 5 units of path left, it gives up this pass; CoBattle will come back
			// on a later loop.
			if (TroopUnitReference.AgentHasPath && TroopUnitReference.Agent.remainingDistance > 5) {
				yield break;
			}

			// Closes in for at most 2 s. A target that is destroyed or dead sends the unit back to
			// its troop, and running out of time exits without striking.
			float time = 2f;
			while (time > 0f) {
				if (null == tuTarget) {
					TroopUnitReference.SetDestination (TroopUnitReference.ParentTroop.transform.position, true, true, false);
					yield break;
				}
				if (tuTarget.IsUnitAlive == false) {
					TroopUnitReference.SetDestination (TroopUnitReference.ParentTroop.transform.position, true, true, false);
					yield break;
				}
				TargetSeeking = tuTarget;
				if ((tuTarget.transform.position - transform.position).sqrMagnitude <= (attackBuildingDistance + tuTarget.Radius + TroopUnitReference.Radius) * (attackBuildingDistance + tuTarget.Radius + TroopUnitReference.Radius)) {
					break;
				}
				time -= Time.deltaTime;
				if (time <= 0f) {
					yield break;
				}
				yield return null;
			}

			// 面向攻击目标
			time = 0.5f;
			while (time > 0) {
				LookAtTroopUnitTarget (720f);
				time -= Time.deltaTime;
				yield return null;
			}

			// 自定义攻击模式
			if (BattleMgr?.listAttackBuildingCustom != null) {
				foreach (var item in BattleMgr.listAttackBuildingCustom.EmptyIfNull ()) {
					if (item.IsValid (TroopUnitReference, tuTarget, _nearestUnits)) {
						yield return new WaitForSeconds (0.5f);
						yield return item.CoAttack (TroopUnitReference, tuTarget, _nearestUnits);
						yield return new WaitForSeconds (1f);
						yield break;
					}
				}
			}

			// 下劈
			TroopUnitReference.PunPlayAttackAnimation (3, RpcTarget.All);
			yield return new WaitForSeconds (0.3f);

			if (null != tuTarget && tuTarget.IsUnitAlive) {
				tuTarget.TakeDamage (TroopUnitReference.DefaultDamage, TroopUnitReference.transform, DamageTypeEnum.BLUNT);
				// The attack time is recorded only when damage was dealt, which restarts the
				// attack interval.
				m_lastAttackTime = Time.time;
			}
			TroopUnitReference.UnitSound.PlaySound (SEMelee);
			// Success is set even if the target died during the wait, so CoBattle may still back
			// off.
			m_lastAttackSpecialModeSuccess = true;
			yield return new WaitForSeconds (0.3f);
			// Back to Idle, back toward the troop, TARGET_LOCK, and the earlier target restored.
			TroopUnitReference.PunSetTrigger ("Idle", RpcTarget.All);
			TroopUnitReference.SetDestination (TroopUnitReference.ParentTroop.transform.position, true, true, false);
			TroopUnitReference.TroopUnitStatus = TroopUnit.TroopUnitStatusEnum.TARGET_LOCK;
			TargetSeeking = preTargetSeeking;
			yield return null;
		}

		protected IEnumerator CoBattleAttack () {
			// The status is set before the interval check, so even an early exit leaves the unit
			// marked as attacking.
			SetUnitStatus (TroopUnit.TroopUnitStatusEnum.TARGET_ATTACK);
			if (AttackIntervalConditionMatched == false) {
				yield break;
			}

			// 计算周围的TroopUnit
			DetectTargets ();

			// 求火力分配后的真实攻击目标
			_targetAttack = null;
			// DispatchEnemies picks the real target after fire distribution among nearby units.
			_targetAttack = DispatchEnemies ();

			// 自定义目标的攻击模式
			if (BattleMgr?.ListAttackCustom != null) {
				// The first custom attack whose IsValid passes replaces the crossbow shot and
				// stamps the attack time.
				foreach (var item in BattleMgr.ListAttackCustom.EmptyIfNull ()) {
					if (item.IsValid (TroopUnitReference, _targetAttack, _nearestUnits)) {
						yield return item.CoAttack (TroopUnitReference, _targetAttack, _nearestUnits);
						m_lastAttackTime = Time.time;
						yield break;
					}
				}
			}

			TargetSeeking = _targetAttack;

			// 无法决策
			if (!IsTargetValid) {
				yield break;
			}

			// 记录时间
			m_lastAttackTime = Time.time;
			// 战斗状态
			TroopUnitReference.TroopUnitStatus = TroopUnit.TroopUnitStatusEnum.TARGET_ATTACK;
			// 记录那些单位能够受到伤害
			BattleUtility.BattleMsg (TargetSeeking.gameObject, "WILLUNDERATTACK", TroopUnitReference);
			BattleUtility.BattleMsg (TargetSeeking.gameObject, "UNDERATTACK", TroopUnitReference);

			TroopUnitReference.OnCommonEvent?.Invoke("Attack", null, null);
			// A special-arrow charge is spent at fire time, and this waits for the whole shot,
			// reload hold included.
			yield return StartCoroutine (CoCrossBowAttack (TargetSeeking.MassCenter, GetArrowAbility (autoDecreaseAvailableCount: true), TargetSeeking));
		}

		/// <summary>
		/// Retreat or reposition: keep target locked, set the retreat speed, and let WaitForTimeOut
		/// run the predicate below with duration and 0.2; each run picks a new NavMesh destination
		/// around the target.
		/// </summary>
		protected IEnumerator CoBattleStalemate (TroopUnit target, float distance, float duration, float stalemateSpeed, float stalemateAngle) {
			// 记录时间
			TroopUnitReference.TroopUnitStatus = TroopUnit.TroopUnitStatusEnum.TARGET_LOCK;
			m_CurStalemateSpeed = stalemateSpeed;
			if (null != target && target.IsUnitAlive) {
				TargetSeeking = target;
			}
			// A disabled agent cannot take destinations, so it exits right away.
			if (Agent.enabled == false) {
				yield break;
			}
			yield return new WaitForTimeOut (duration, 0.2f, () => {
				if (null != target && target.IsUnitAlive) {
					TargetSeeking = target;
				} else {
					// With no live given target, it searches again within CurStalemateDistance.y +
					// 0.2 and gives up if nothing valid is found.
					DetectTargets (0f, CurStalemateDistance.y + 0.2f);
					// 如果本方阵营没有，则取地方的目标
					if (!IsTargetValid) {
						return false;
					}
				}
				if (!IsTargetValid) {
					return false;
				}

				// 尝试寻找固定角度的Nav位置, 从距离为 stalemateDistance 的位置寻找
				// 先按照顺时针寻找目的地, 如果没有，再逆时针寻找目的地
				float cycle_ratio = stalemateAngle;
				Vector3 pos_cw = Vector3.positiveInfinity;
				Vector3 pos_ccw = Vector3.positiveInfinity;
				bool bCW = false;
				bool bCCW = false;
				float ccwSum = 0f;
				float cwSum = 0f;
				// Searches up to 6 candidates, rotating 30° per step from stalemateAngle through
				// +150°. The radius is max(current distance, distance + 2) + 0.1, capped at the
				// radar radius; current distance 4 and distance 3 give max(4, 5) + 0.1 = 5.1.
				for (int _i = 0; _i < 6; _i++) {
					float radius_calc = Mathf.Max (DistanceFromTarget (), distance + 2) + 0.1f;//in case it's 0 or too small
					radius_calc = Mathf.Min (radius_calc, DetectMgr.RadarRadius);

					Vector3 fromTarget = GameUtility.HorizonOffset (TroopUnitReference.transform.position, TargetSeeking.transform.position).normalized;
					UnityEngine.AI.NavMeshHit hit;
					if (UnityEngine.AI.NavMesh.SamplePosition (TargetSeeking.transform.position + (Quaternion.Euler (0, cycle_ratio, 0) * fromTarget) * radius_calc, out hit, 2f, Agent.areaMask)) {
						// A candidate must lie on the NavMesh within 2 units, be at least distance
						// from the target, stay within half a grid cell of the current height, and
						// fall inside the troop's hold radius.
						if (GameUtility.HorizonOffset (TargetSeeking.transform.position, hit.position).sqrMagnitude >= distance * distance && Mathf.Abs (transform.position.y - hit.position.y) < GameUtility.GridSize.y / 2 && PositionWithinHoldRadius (hit.position)) {
							pos_cw = hit.position;
							bCW = true;
							break;
						}
					}
					cwSum += 30;
					cycle_ratio += 30f;
				}
				// The other direction repeats the same search with -30° steps from the same
				// starting angle.
				cycle_ratio = stalemateAngle;
				for (int _i = 0; _i < 6; _i++) {
					float radius_calc1 = Mathf.Max (DistanceFromTarget (), distance + 2) + 0.1f;//in case it's 0 or too small
					radius_calc1 = Mathf.Min (radius_calc1, DetectMgr.RadarRadius);

					Vector3 fromTarget = GameUtility.HorizonOffset (TroopUnitReference.transform.position, TargetSeeking.transform.position).normalized;
					UnityEngine.AI.NavMeshHit hit;
					if (UnityEngine.AI.NavMesh.SamplePosition (TargetSeeking.transform.position + (Quaternion.Euler (0, cycle_ratio, 0) * fromTarget) * radius_calc1, out hit, 2f, Agent.areaMask)) {
						if (GameUtility.HorizonOffset (TargetSeeking.transform.position, hit.position).sqrMagnitude >= distance * distance && Mathf.Abs (transform.position.y - hit.position.y) < GameUtility.GridSize.y / 2 && PositionWithinHoldRadius (hit.position)) {
							pos_ccw = hit.position;
							bCCW = true;
							break;
						}
					}
					cycle_ratio -= 30f;
					ccwSum -= 30;
				}

				if (bCW == true && bCCW == false) {
					Agent.destination = pos_cw;
				}
				if (bCCW == true && bCW == false) {
					Agent.destination = pos_ccw;
				}
				// When both sides succeed, the choice compares cwSum and ccwSum, which move by +30
				// and -30 for each step taken before a match.
				if (bCW == true && bCCW == true) {
					Agent.destination = cwSum < ccwSum ? pos_cw : pos_ccw;
				}

				// 如果找不到合适的位置, 寻找周边一个位置
				if (bCW == false && bCCW == false) {
					// Fallback with no valid candidate: a random point inside the hold radius,
					// kept only if it samples onto the NavMesh without a height jump. With a hold
					// radius of 0 nothing is set.
					if (TroopUnitReference.ParentTroop.HoldRadius > 0) {
						// 在范围中随机一个点
						Vector2 offset = UnityEngine.Random.insideUnitCircle * TroopUnitReference.ParentTroop.HoldRadius;
						// 投影到立面矩形上去
						UnityEngine.AI.NavMeshHit hit;
						if (UnityEngine.AI.NavMesh.SamplePosition (transform.position + new Vector3 (offset.x, 0, offset.y), out hit, 2f, Agent.areaMask) == true) {
							// @hint 如果高度发生了突变, 没有去
							if (Mathf.Abs (transform.position.y - hit.position.y) < GameUtility.GridSize.y / 2) {
								Agent.destination = hit.position;
							}
						}
					}
				}
				// The retreat speed is reapplied on every run and the predicate reports true.
				TroopUnitReference.SetAgentSpeed (stalemateSpeed);
				return true;
			});
			yield return null;
		}

		/// <summary>
		/// Main AI loop, running only for the instance in charge of this view; start times are
		/// staggered by a random 0.1–0.3 s.
		/// </summary>
		protected override IEnumerator CoBattle () {
			while (!IsInit ()) {
				yield return null;
			}
			// 检测是否由本地进行渲染
			if (!TroopUnitReference.InChargeOfThisView) {
				yield break;
			}

			yield return new WaitForSeconds (Random.Range (0.1f, 0.3f));
			// Lets the first pass in range fire without retreating first.
			bool firstTime = true;
			//在这里Updata 10Hz左右
			while (true) {
				//战斗没进行完CommandTime不刷新
				_targetAttack = null;
				DetectTargets ();
				float uintCmdInterval = -1f;
				bool bBuildingNearest = false;

				// 观察是否存在建筑物
				m_listBuildings = Singleton<TroopUnitMgr>.shared.NearestUnits (TroopUnitReference, 5f, new Vector2 (-1f, 1f), false, TroopUnitMgr.DetectTypeEnum.Cylinder, TroopUnit.TroopUnitTypeEnum.BUILDING_UNIT, TroopUnitMgr.SortTypeEnum.PART);
				// Local troops switch between MOVE and MOVEATTACK to match PositiveAttackMode.
				// HandleCommand then gets 0.01 when keeping formation, otherwise 1, while remote
				// troops always pass 0.01. A positive result means wait that long.
				if (TroopUnitReference.ParentTroop.IsLocalTroop) {
					if (PositiveAttackMode) {
						if (TroopUnitReference.UnitCommand == TroopCommandEnum.MOVE) {
							TroopUnitReference.UnitCommand = TroopCommandEnum.MOVEATTACK;
						}
					} else {
						if (TroopUnitReference.UnitCommand == TroopCommandEnum.MOVEATTACK) {
							TroopUnitReference.UnitCommand = TroopCommandEnum.MOVE;
						}
					}
					uintCmdInterval = HandleCommand (ShouldKeepFormation ? 0.01f : 1f);
				} else {
					uintCmdInterval = HandleCommand (0.01f);
				}
				if (uintCmdInterval > 0) {
					// 没有攻击目标，不是附近没有敌人，转向idle动画
					yield return new WaitForSeconds (uintCmdInterval);
				} else {
					// Status drops to NONE only when there is neither a valid target nor a nearby
					// building.
					if (!IsTargetValid) {
						if (m_listBuildings.IsNullOrEmpty ()) {
							SetUnitStatus (TroopUnit.TroopUnitStatusEnum.NONE);
						}
					}

					// Any exception in this block is swallowed, leaving bBuildingNearest as far as
					// it got.
					try {
						// 绑定了目标
						if (TroopUnitReference.ParentTroop.LockTargetUnits.Count > 0) {
							if (TroopUnitReference.ParentTroop.LockTargetUnits [0] is TroopUnitBuilding) {
								m_listBuildings.Clear ();
								m_listBuildings.AddRange (TroopUnitReference.ParentTroop.LockTargetUnits);
								bBuildingNearest = true;
							}
						}
						// 当前有附近的目标
						else if (m_listBuildings != null && m_listBuildings.Count > 0) {
							bBuildingNearest = true;
							//判断下当前的敌对单位是否比建筑近一些
							if (IsTargetValid) {
								if ((TargetSeeking.AgentPosition - transform.position).sqrMagnitude < CurStalemateDistance.y * CurStalemateDistance.y) {
									bBuildingNearest = false;
								}
							}
							if (!AttackIntervalConditionMatched) {
								bBuildingNearest = false;
							}
						}
					} catch {

					}

					// 寻找建筑单位
					TroopUnit targetSupportSpecialMode = null;
					// The nearest building qualifies only if it can be damaged and detected.
					if (bBuildingNearest && m_listBuildings != null && m_listBuildings.Count > 0) {
						TroopUnitBuilding buildingNearest = m_listBuildings [0] as TroopUnitBuilding;
						if (null != buildingNearest && buildingNearest.bCanBeDamaged && buildingNearest.CanBeDetected) {
							targetSupportSpecialMode = buildingNearest;
						}
					}
					// 射程范围内只有一个单位，且是攻城器械
					if (_nearestUnits.Count == 1 && null != TargetSeeking && TargetSeeking.SupportSpecialAttackMode) {
						// A lone nearby target that supports special attack takes over from the
						// building choice.
						targetSupportSpecialMode = TargetSeeking;
					}
					// 导向进行下一步攻击操作
					if (null != targetSupportSpecialMode) {
						// After a successful strike within 5 units (25 squared), it backs off
						// briefly (distance 0.5, duration 0.5), then clears its path and target.
						yield return StartCoroutine (CoBattleAttackSpecialMode (targetSupportSpecialMode));
						if (null != targetSupportSpecialMode && m_lastAttackSpecialModeSuccess == true) {
							if ((transform.position - targetSupportSpecialMode.transform.position).sqrMagnitude <= 25f) {
								yield return StartCoroutine (CoBattleStalemate (targetSupportSpecialMode, 0.5f, 0.5f, Random.Range (StalemateSpeedVector2.x, StalemateSpeedVector2.y), Random.Range (-15f, 15f)));
								TroopUnitReference.Agent.ResetPath ();
								TargetSeeking = null;
							}
						}
						yield return null;
					} else if (!IsTargetValid) {
						// No target: drift back to the formation slot and check again in 0.1 s.
						Return2FormationPosIfNecessary (0.1f);
						yield return new WaitForSeconds (0.1f);
					} else {
						// 射程内没有攻击到目标，继续向前跑
						if (firstTime ||
							AttackIntervalConditionMatched ||
							ShouldKeepFormation) {
							// The first pass, a ready attack interval, or keeping formation skips
							// the retreat.
							firstTime = false;
						} else {
							// Otherwise it locks on and may retreat when the target is within the
							// range + 1 rect: CurStalemateDistance.y for local troops, the radar
							// radius for others. Troops with KEEP_FORMATION never retreat here.
							SetUnitStatus (TroopUnit.TroopUnitStatusEnum.TARGET_LOCK);

							//逃离!
							float stalemateDetectRange = IsLocalTroop ? CurStalemateDistance.y : DetectMgr.RadarRadius;
							if (TargetWithinRect (stalemateDetectRange + 1f) && !TroopUnitReference.ParentTroop.ContainsProperty (Troop.KEEP_FORMATION)) {
								yield return StartCoroutine (CoBattleStalemate (null, Random.Range (CurStalemateDistance.x, CurStalemateDistance.y), Random.Range (StalemateDuration.x, StalemateDuration.y), Random.Range (StalemateSpeedVector2.x, StalemateSpeedVector2.y), Random.Range (-15f, 15f)));
							}
						}

						//检测是否距离有拉开
						bool timeIntervalMatched = false;
						// Readiness: local troops outside attack-move also need their current
						// command finished.
						if (IsLocalTroop) {
							if (PositiveAttackMode) {
								timeIntervalMatched = AttackIntervalConditionMatched;
							} else {
								timeIntervalMatched = AttackIntervalConditionMatched && TroopUnitReference.TroopCommandFinished;
							}
						} else {
							timeIntervalMatched = AttackIntervalConditionMatched;
						}

						//开始射击!!
						if (TargetWithinRadar ()) {
							// Fires only in radar range with the interval met; the agent is
							// stopped and Velocity zeroed for the shot, then released.
							if (timeIntervalMatched) {
								// 在攻击状态立即刹车

								_anim.SetFloat ("Velocity", 0f);
								TroopUnitReference.AgentIsStopped = true;

								yield return StartCoroutine (CoBattleAttack ());

								TroopUnitReference.AgentIsStopped = false;
							} else {
								yield return null;
							}
						}
						//距离拉开
						else {
							// Target outside radar: reposition around it instead of shooting.
							yield return StartCoroutine (CoBattleStalemate (null, Random.Range (CurStalemateDistance.x, CurStalemateDistance.y), Random.Range (StalemateDuration.y, StalemateDuration.y), Random.Range (StalemateSpeedVector2.x, StalemateSpeedVector2.y), Random.Range (-15f, 15f)));
						}
						// Detects again after acting; with no target left, the unit heads for the
						// troop's destination.
						DetectTargets ();

						// 寻找目标丢失
						if (!IsTargetValid) {
							// 目标都消失了, 回归到目标队形
							TroopUnitReference.SetDestination (TroopUnitReference.ParentTroop.Destination, true, true, false);
						}

						// 退回攻击条件性
						targetSupportSpecialMode = null;
					}
				}
			}
		}

		protected override void OnUnitDeath (Vector3 velocity) {

		}

		/// <summary>
		/// For a local troop not in attack-move, a new move order drops combat; StartBattle
		/// restarts the loop and stops the running coroutines.
		/// </summary>
		protected override void OnUnitNavigation () {
			// 如果不是攻击移动，则丢失目标
			if (IsLocalTroop && !PositiveAttackMode) {
				SetUnitStatus (TroopUnit.TroopUnitStatusEnum.NONE);
				StartBattle ();
			}
		}

		protected override void OnUnitHit () {

		}

		/// <summary>
		/// Refreshes targets, then returns false when a target sits within CurStalemateDistance.y -
		/// 0.1, true otherwise.
		/// </summary>
		private bool bmg(){
			DetectTargets ();
			if (TargetWithinRect (CurStalemateDistance.y - 0.1f)) {
				return false;
			} else {
				return true;
			}
		}

		/// <summary>
		/// Possessed kick. It cancels any aiming animation, checks cooldown 0, waits
		/// WeaponDetectionDelay, samples the attack box once, and returns to Idle after 0.5 s.
		/// </summary>
		public override IEnumerator PossessAttack () {
			// Kick status blocks re-entry until this kick finishes.
			if (aim_status == AimingStatus.Kick) {
				yield break;
			}

			if (aim_status != AimingStatus.None) {
				StopCoroutine ("StartAiming");
				_cbae.IKPercent = 0f;
				_animator.SetSpeed (1);
				_animator.ResetTrigger ("Attack");
			}
			if (CurrentBaseT<LORVIRA.PossessController>.current.CheckPossessAttackCoolDown (timeFlag: 0) == false) {
				yield break;
			}
			CurrentBaseT<LORVIRA.PossessController>.current.IsAttack = true;

            TroopUnitReference.TroopUnitStatus = TroopUnit.TroopUnitStatusEnum.TARGET_ATTACK;
			TroopUnitReference.AgentResetPath ();
			(TroopUnitReference as TroopUnitCrossBow).PunPossessAttack_OthersJustPlayAnimation ();
			_animator.SetTrigger ("Attack");
			_animator.SetInteger ("AttackIndex", 3);

			aim_status = AimingStatus.Kick;
            yield return new WaitForSeconds(MeeleWeaponDetection.WeaponDetectionDelay);

			// Only one unit is hit, sampled once after the delay.
			TroopUnit attackUnit = MeeleWeaponDetection.CheckAttackBox ();
			if (null != attackUnit && attackUnit.IsUnitAlive) {
				attackUnit.TakeDamage(TroopUnitReference.DefaultDamage, TroopUnitReference.transform, DamageTypeEnum.NONE);
				BattleUtility.BattleMsg (attackUnit.gameObject, "UNDERATTACK", TroopUnitReference);
				// Feedback depends on whether the damage killed the unit.
				if (attackUnit.IsUnitAlive) {
					CurrentBaseT<UI_BattleUI_CrosshairController>.current.HitDamageFeedBack();
				} else {
					CurrentBaseT<UI_BattleUI_CrosshairController>.current.KillDamageFeedBack();
				}

				// 镜头效果 - ok
				LORVIRA.PossessCameraEffect.ImpulseDirection impulse_dir = LORVIRA.PossessCameraEffect.ImpulseDirection.Backward;
				CurrentBaseT<LORVIRA.PossessCameraEffect>.current.SetImpulse (0.5f, 1f);
				CurrentBaseT<LORVIRA.PossessCameraEffect>.current.Impulse (CurrentBaseT<LORVIRA.PossessCameraEffect>.current.Impulse_MeeleAttack, impulse_dir);
				CurrentBaseT<LORVIRA.PossessCameraEffect>.current.SetNoise (0.35f, 0.5f);
				CurrentBaseT<LORVIRA.PossessCameraEffect>.current.Noise (CurrentBaseT<LORVIRA.PossessCameraEffect>.current.Noise_MeeleAttack, LORVIRA.PossessCameraEffect.ImpulseDirection.Forward);
			}
			// The melee sound plays whether or not anything was hit.
			TroopUnitReference.UnitSound.PlaySound (SEMelee);
            yield return new WaitForSeconds(0.5f);
			_animator.SetTrigger ("Idle");
            aim_status = AimingStatus.None;

            CurrentBaseT<LORVIRA.PossessController>.current.IsAttack = false;
		}

		/// <summary>
		/// Only while possessed. The aim combines the unit's horizontal facing with the camera's
		/// pitch, solves a parabola for the detect range, and puts the left hand one unit along it.
		/// </summary>
		public void SetIKPosition () {
			if (false == TroopUnitReference.IsPossess) {
				return;
			}
			Vector3 firstPos = FirePos.transform.position;
			Vector3 target_dir = new Vector3 (TroopUnitReference.transform.forward.x, CurrentBaseT<LORVIRA.CameraController>.current.Cam.transform.forward.y, TroopUnitReference.transform.forward.z);
			Vector3 direction = ProjectileUtility.ProjectileVelocity_Range_Parabola (CurrentBaseT<LORVIRA.PossessController>.current.PossessUnitDetect.DetectRange.y, target_dir);
			_cbae.IKLeftHand.transform.position = firstPos + direction.normalized;
		}

		/// <summary>
		/// Knockdown, knockback or chaos block aiming; a missing unit reference still returns true.
		/// </summary>
		public override bool CanAiming () {
			if (null != TroopUnitReference) {
				if (TroopUnitReference.IsInKnockDownStatus || TroopUnitReference.IsInKnockBackStatus || TroopUnitReference.Chaos) {
					return false;
				}
			}
			return true;
		}

		public override string CanNotAimReason () {
			string reason_str = "";
			return reason_str;
		}

		// 瞄准操作
		public override IEnumerator StartAiming () {
			// Aiming may start only from None with cooldown slot 1 ready.
			if (aim_status != AimingStatus.None || CurrentBaseT<LORVIRA.PossessController>.current.CheckPossessAttackCoolDown (timeFlag: 1) == false) {
				yield break;
			}
			// Initial spread from camera pitch, recomputed when pre-aim begins and every steady
			// frame.
			float crosshair_percentage_cal = Mathf.Clamp01 ((CrosshairDitheringAngle - CurrentBaseT<LORVIRA.PossessController>.current.CameraAngleY) / (CrosshairDitheringAngle - CrosshairMaxAngle));
			// The event is reset before its callbacks are hooked.
			steady_attack_event.RestAnimationSetting ();
			steady_attack_event.OnAttackTrigger += delegate () {
				steady_attack_event.DebugText ("Attack Animation Start!");
				_animator.ResetTrigger ("Idle");
				_animator.SetTrigger ("Attack");
				_animator.SetInteger ("AttackIndex", 1);
				aim_status = AimingStatus.PreAim;
			};
			steady_attack_event.OnPreAttack += delegate () {
				// Each handler replaces itself with an empty delegate, so it runs once per round;
				// the next round starts StartAiming again, which sets them anew.
				steady_attack_event.OnPreAttack = delegate () {
				};
				aim_status = AimingStatus.PreAim;
				Agent.speed = TroopUnitReference.AgentSpeed.Value * steady_attack_event.PreAttackAgentSpeedFix;
				crosshair_percentage_cal = Mathf.Clamp01 ((CrosshairDitheringAngle - CurrentBaseT<LORVIRA.PossessController>.current.CameraAngleY) / (CrosshairDitheringAngle - CrosshairMaxAngle));
				// The crosshair is first snapped to full, transparent spread, then sent toward the
				// pitch-based spread in red.
				CurrentBaseT<UI_BattleUI_CrosshairController>.current.StartCrosshairTransit (1f, new Color (1, 0, 0, 0f), 0f, 0f, 0f);
				CurrentBaseT<UI_BattleUI_CrosshairController>.current.StartCrosshairTransit (crosshair_percentage_cal, Color.red, 0.15f, 0f, 0f);
			};
			// Steady is the only state PossessAimingAttack accepts. The animation is frozen while
			// the aim button is held, and AutoFire shoots immediately.
			steady_attack_event.OnSteady += delegate () {
				steady_attack_event.OnSteady = delegate () {
				};
				aim_status = AimingStatus.Steady;
				Agent.speed = TroopUnitReference.AgentSpeed.Value * steady_attack_event.SteadyAgentSpeedFix;
				if (CurrentBaseT<LORVIRA.PossessController>.current.IsAiming) {
					_animator.SetSpeed (0f);
				}
				CurrentBaseT<UI_BattleUI_CrosshairController>.current.StartCrosshairTransit (CurrentBaseT<UI_BattleUI_CrosshairController>.current.CrosshairOffsetPercent, Color.white, 0f, 0f, 0f);
				if (PossessBehaviour.AutoFire) {
					CurrentBaseT<LORVIRA.PossessController>.current.Attack ();
				}
			};
			// After a shot, aiming restarts while the aim is still held and cooldown 1 allows it;
			// otherwise the event settings are reset.
			steady_attack_event.OnAfterAttack += delegate () {
				steady_attack_event.OnAfterAttack = delegate () {
				};
				aim_status = AimingStatus.None;
				if (CurrentBaseT<LORVIRA.PossessController>.current.IsAiming && CurrentBaseT<LORVIRA.PossessController>.current.CheckPossessAttackCoolDown (timeFlag: 1)) {
					steady_attack_event.DebugText ("Prepare for another round");
					StartCoroutine (StartAiming ());
				} else {
					steady_attack_event.DebugText ("No need to continue attack");
					steady_attack_event.RestAnimationSetting ();
				}
			};
			steady_attack_event.AttackTrigger ();
			// Runs each frame until aiming is released. IKPercent rises by deltaTime, so the left
			// hand blends in fully within about one second.
			while (true) {
				if (false == CurrentBaseT<LORVIRA.PossessController>.current.IsAiming) {
					break;
				}
				SetIKPosition ();

				if (_cbae.IKPercent < 1) {
					_cbae.IKPercent = Mathf.Clamp01 (_cbae.IKPercent + Time.deltaTime);
				}

				CurrentBaseT<LORVIRA.PossessController>.current.SyncTrackingAngle ();
				CurrentBaseT<LORVIRA.PossessController>.current.Possess3rdPersonCameraZoom.enabled = true;
				CurrentBaseT<LORVIRA.PossessController>.current.Update3rdPersonZoomCameraBaseOnAngle ();
				if (aim_status == AimingStatus.Steady) {
					crosshair_percentage_cal = Mathf.Clamp01 ((CrosshairDitheringAngle - CurrentBaseT<LORVIRA.PossessController>.current.CameraAngleY) / (CrosshairDitheringAngle - CrosshairMaxAngle));
					// Jitter chance is above (1 - p) * 0.65: at p = 0.5 the threshold is 0.325, so
					// about 67.5% of frames shift p by up to ±0.1.
					if (Random.Range (0f, 1f) > (1f - crosshair_percentage_cal) * 0.65f) {
						crosshair_percentage_cal = Mathf.Clamp01 (crosshair_percentage_cal + Random.Range (-crosshair_percentage_cal * 0.2f, crosshair_percentage_cal * 0.2f));
					}
					CurrentBaseT<UI_BattleUI_CrosshairController>.current.StartCrosshairTransit (crosshair_percentage_cal, CurrentBaseT<UI_BattleUI_CrosshairController>.current.CrosshairColor, 0f, 0f, 0f);
				}
				yield return null;
			}
			steady_attack_event.DebugText ("StartAiming Coroutine Stop");
		}

		public override IEnumerator StopAiming () {
			// The reference is kept so the checks after each yield notice if the component has
			// been destroyed meanwhile.
			var battle = this;
			StopCoroutine ("StartAiming");
			yield return 0;
			if (null == battle) {
				yield break;
			}
			CurrentBaseT<LORVIRA.PossessController>.current.Possess3rdPersonCameraZoom.enabled = false;
			steady_attack_event.RestAnimationSetting ();
			(TroopUnitReference as TroopUnitCrossBow).PunStopAim_OthersJustPlayAnimation ();
			if (null != TroopUnitReference) {
				if (TroopUnitReference.IsUnitAlive) {
					// Idle is set only when not possessed or the controller still allows aiming.
					if (!TroopUnitReference.IsPossess || CurrentBaseT<LORVIRA.PossessController>.current.CanAiming ()) {
						_animator.SetTrigger ("Idle");
					}
				}
			}
			_animator.ResetTrigger ("Attack");
			_cbae.IKPercent = 0;
			// Restores the full agent speed that the pre-aim and steady steps scaled down.
			Agent.speed = TroopUnitReference.AgentSpeed.Value;
			yield return 0;
			if (null == battle) {
				yield break;
			}
			// The crosshair fades to transparent as aiming ends.
			CurrentBaseT<UI_BattleUI_CrosshairController>.current.StartCrosshairTransit (1f, new Color (0, 0, 0, 0), 0.3f, 0f, 0);
			aim_status = AimingStatus.None;
			_animator.SetSpeed (1);
			_cbae.IKPercent = 0f;
		}

		/// <summary>
		/// Fires one possessed arrow, and only from Steady; the unit stops for the shot and its
		/// speed is restored afterwards.
		/// </summary>
		public override IEnumerator PossessAimingAttack () {
			if (aim_status != AimingStatus.Steady) {
				yield break;
			}
			CurrentBaseT<LORVIRA.PossessController>.current.StartPossessAttackCoolDown (1, 0.3f);
			StopCoroutine (StartAiming ());
			TroopUnitReference.Agent.isStopped = true;

			aim_status = AimingStatus.Shooting;
			TroopUnitReference.TroopUnitStatus = TroopUnit.TroopUnitStatusEnum.TARGET_ATTACK;
			// Records the spread at release; it scales the random aim offset below.
			CurrentBaseT<UI_BattleUI_CrosshairController>.current.RecordOffsetPercent = CurrentBaseT<UI_BattleUI_CrosshairController>.current.CrosshairOffsetPercent;
			float firing_range = CurrentBaseT<LORVIRA.PossessController>.current.PossessUnitDetect.DetectRange.y;

			_animator.SetSpeed (1);
			CurrentBaseT<UI_BattleUI_CrosshairController>.current.StartCrosshairTransit (1, new Color (0, 0, 0, 0), 0.3f, 0f, 0f);
			yield return null;

			// 实时方向
			Vector3 aim_dir;
			float parabola_lapse = 0.5f;
			// One random scalar times Vector3.one, so all axes share the same offset; a spread of
			// 0.4 gives values between -0.2 and 0.2.
			Vector3 aim_offset = Vector3.one * Random.Range (-0.5f, 0.5f) * CurrentBaseT<UI_BattleUI_CrosshairController>.current.RecordOffsetPercent;
			// Range is at least 10 whatever the detect range is.
			firing_range = Mathf.Max (10f, firing_range);
			ITroopAbility arrow_ability = GetArrowAbility (autoDecreaseAvailableCount: true);
			// Zoomed: the fix vector is lerped by pitch / YCameraRange.y when pitching up; 15 of
			// 30 gives (0.8, 2.25, 0). Scaled by gravity / arrow speed and placed through the
			// crosshair transform, it becomes a direction from FirePos.
			if (CurrentBaseT<LORVIRA.PossessController>.current.Possess3rdPersonCameraZoom.enabled) {
				float arrow_speed = ProjectileUtility.ProjectileSpeed_Lapse_Parabola (firing_range, parabola_lapse);
				Vector3 cross_hair_fix_func;
				Vector2 camera_angle = CurrentBaseT<LORVIRA.PossessController>.current.GetCameraAngle ();
				if (camera_angle.x > 0) {
					cross_hair_fix_func = Vector3.Lerp (cross_hair_fix_zoom, cross_hair_fix_zoom_topview, camera_angle.x / CurrentBaseT<LORVIRA.PossessController>.current.YCameraRange.y);
				} else {
					cross_hair_fix_func = cross_hair_fix_zoom;
				}
				aim_dir = CurrentBaseT<LORVIRA.PossessController>.current.AimCrosshair.transform.TransformPoint (cross_hair_fix_func * Physics.gravity.magnitude / arrow_speed) - FirePos.position + aim_offset;
				CreateArrow_MaxRange_LimitLapse (aim_dir, firing_range, parabola_lapse, arrow_ability, 1f, -1f, false, cross_hair_firepos_fix);
				TroopUnitReference.UnitSound.PlaySound (SERelease);
				CurrentBaseT<LORVIRA.PossessCameraEffect>.current.Impulse (CurrentBaseT<LORVIRA.PossessCameraEffect>.current.Impulse_ArrowShooting, LORVIRA.PossessCameraEffect.ImpulseDirection.Forward);
			} else {
				// Unzoomed: camera forward plus the offset, lifted by CrosshairFix * gravity /
				// speed of a parabola over the firing range.
				Vector3 forward_dir = CurrentBaseT<LORVIRA.CameraController>.current.Cam.transform.forward;
				Vector3 arrow_fly_velocity = ProjectileUtility.ProjectileVelocity_Range_Parabola (firing_range, forward_dir);
				aim_dir = new Vector3 (forward_dir.x + aim_offset.x, forward_dir.y + aim_offset.y + CrosshairFix * Physics.gravity.magnitude / arrow_fly_velocity.magnitude, forward_dir.z + aim_offset.z);
				CreateArrow_MaxRange_LimitLapse (aim_dir, firing_range, parabola_lapse, arrow_ability);
				TroopUnitReference.UnitSound.PlaySound (SERelease);
				CurrentBaseT<LORVIRA.PossessCameraEffect>.current.Impulse (CurrentBaseT<LORVIRA.PossessCameraEffect>.current.Impulse_ArrowShooting, LORVIRA.PossessCameraEffect.ImpulseDirection.Forward);
			}

			// 能射
			TroopUnitReference.Agent.isStopped = false;
			// Restores the agent speed that aiming reduced.
			Agent.speed = TroopUnitReference.AgentSpeed.Value;

			yield return null;
		}

		/// <summary>
		/// Stops aiming, runs StopAiming as its own coroutine, and hands back the base exit
		/// coroutine for the caller to run.
		/// </summary>
		public override IEnumerator ExitPossess () {
			StopCoroutine ("StartAiming");
			StartCoroutine (StopAiming ());
			return base.ExitPossess ();
		}

		/// <summary>
		/// In attack-move, a destination within radar radius of the troop only updates the command.
		/// </summary>
		public override bool ShouldOnlyUpdateCommand (Vector3 destination) {
			if (PositiveAttackMode) {
				if (GameUtility.HorizonOffset (TroopUnitReference.ParentTroop.transform.position, destination).magnitude < DetectMgr.RadarRadius) {
					return true;
				}
			}

			return false;
		}

		/// <summary>
		/// Remote troops with nearby buildings and no enemy within StalemateDistance.y report
		/// handled with -1, so CoBattle goes on to the building branch. Hold and guard also return
		/// -1, but count as handled only once the command is finished; everything else is unhandled
		/// with 0.
		/// </summary>
		protected override bool DescendantOverrideHandleCommand (TroopCommandEnum command, out float ret) {
			// 攻击建筑
			if (!IsLocalTroop) {
				if (m_listBuildings != null && m_listBuildings.Count > 0) {
					if (!IsTargetValid || !((TargetSeeking.AgentPosition - TroopUnitReference.AgentPosition).magnitude < StalemateDistance.y)) {
						ret = -1f;
						return true;
					}
				}
			}

			ret = 0f;
			if (command == TroopCommandEnum.HOLD_POSITION || command == TroopCommandEnum.GUARD) {
				ret = -1f;
				return TroopUnitReference?.TroopCommandFinished ?? false;
			}
			return false;
		}

		/// <summary>
		/// Local troops cancel any pending arrow spawn, wait out knockdown, release the agent,
		/// restart the base battle and reset to Idle. Remote troops first wait until their agent is
		/// no longer stopped.
		/// </summary>
		private IEnumerator CoResetBattleCoroutine () {
			if (TroopUnitReference.ParentTroop.IsLocalTroop) {
				if (null != _lastCreateArrowEase) {
					_lastCreateArrowEase.Cancel ();
				}
				while (TroopUnitReference.IsKnockDownStatus) {
					yield return null;
				}
				//防止弹出时位置乱跑
				TroopUnitReference.AgentIsStopped = false;
				base.StartBattle ();
				_anim.SetTrigger ("Idle");
				_lastCoResetBattleCoroutine = null;
				yield return null;
				yield break;
			} else {
				while (TroopUnitReference.AgentIsStopped) {
					yield return null;
				}
			}

			base.StartBattle ();
			_lastCoResetBattleCoroutine = null;
		}
		private Coroutine _lastCoResetBattleCoroutine = null;
		/// <summary>
		/// An inactive object cannot start coroutines, so it returns early. Local troops stop every
		/// coroutine, aiming included; remote troops stop only the previous reset coroutine before
		/// starting a new one.
		/// </summary>
		public override void StartBattle () {
			if (!gameObject.activeInHierarchy) {
				return;
			}
			if (IsLocalTroop) {
				StopAllCoroutines ();
			} else {
				if (null != _lastCoResetBattleCoroutine) {
					StopCoroutine (_lastCoResetBattleCoroutine);
				}
			}
			_lastCoResetBattleCoroutine = StartCoroutine (CoResetBattleCoroutine ());
		}
	}
}
