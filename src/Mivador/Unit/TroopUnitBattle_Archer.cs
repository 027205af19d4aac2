/*
 * Runs an archer unit's combat, both as an AI loop and under player possession. CoBattle repeats a
 * cycle: it detects targets, handles troop commands, then melees a nearby building or special
 * target, backs away from enemies, or shoots. A shot plays the draw animation and eases the
 * left-hand IK toward the launch direction. It then spawns an arrow whose velocity comes from
 * ProjectileUtility, either locally in single player or through a Photon RPC to every client
 * otherwise. Under possession, StartAiming steps aim_status through the steady-attack animation
 * events, PossessAimingAttack fires along the camera or crosshair, and PossessAttack kicks.
 * StartBattle cancels pending shot eases and IK through CoResetBattleCoroutine before handing
 * control back to the base StartBattle.
 */
using Cinemachine;
using LORVIRA;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Mivador.Animation;
using Mivador.AnimationEvent;
using Mivador.Emotion;
using Photon.Pun;
using Rewired;
using LitJson;

namespace Mivador.Unit
{
	/// <summary>
	/// Archer variant of the ranged battle behaviour; it shares TargetSeeking, _aae IK state and
	/// aim_status between the AI loop, the network RPC receivers and the possession methods.
	/// </summary>
	public class TroopUnitBattle_Archer : TroopUnitBattleRange
	{
		/// <summary>
		/// Multiplied with the possess detector's maximum range to give the manual firing range in
		/// PossessAimingAttack, so a range of 20 with the default 3 shoots for 60.
		/// </summary>
		[Header("手动射击射程额外补正")]
		[SerializeField]
		private float PossessRangeMultiply = 3;
		/// <summary>
		/// Used only in the non-zoomed possessed shot, where it is scaled by gravity divided by
		/// launch speed and added to the camera direction; with 9.81 and speed 20 the default 0.38
		/// lifts the aim by about 0.19.
		/// </summary>
		[Header("手动瞄准位置修正参数")]
        [SerializeField]
		private Vector3 cross_hair_fix = new Vector3(0, 0.38f, 0);

		/// <summary>
		/// Duration handed to the crosshair transit that turns it red when aiming starts.
		/// </summary>
		[SerializeField]
		private float cross_hair_focus_delay = 0.5f;

		/// <summary>
		/// Crosshair-space offset for zoomed shots when the camera pitch is zero or below; above
		/// zero it is blended toward the top-view value.
		/// </summary>
		[SerializeField]
		private Vector3 cross_hair_fix_zoom = new Vector3(0, 2.5f, 0);

		/// <summary>
		/// Offset reached when the camera pitch equals the top of YCameraRange; between the two the
		/// offset is a linear blend by pitch fraction.
		/// </summary>
		[SerializeField]
		private Vector3 cross_hair_fix_zoom_topview = new Vector3(0, 0.8f, 0);

		/// <summary>
		///(x,y,z) = (左右偏移,上下偏移,前后偏移)
		/// </summary>
		[SerializeField]
		private Vector3 cross_hair_firepos_fix = new Vector3(2, 2, 10);

		/// <summary>
		/// Played once at the start of each StartAiming call.
		/// </summary>
		[Header("拉弓音效P1")]
		public TroopUnitSoundProfile SEDraw = new TroopUnitSoundProfile("Unit_GJS", "Unit_GJS_Atk_Arrow_Charge_P1");

		/// <summary>
		/// Played for every possessed aimed shot, in both camera modes.
		/// </summary>
		[Header("放箭音效P1")]
		public TroopUnitSoundProfile SERelease = new TroopUnitSoundProfile("Unit_GJS", "Unit_GJS_Atk_Arrow_Shot_P1");

		/// <summary>
		/// 攻击带保持阵型的单位
		/// 若部队没有保持阵型，默认不攻击
		/// 设置该值，允许在不保持阵型的前提下，发动自动攻击 
		/// 且自动攻击完毕后
		/// 继续赶路
		/// </summary>
		public bool KeepFormationObsolete = false;

		/// <summary>
		/// Default arrow for AI and possessed shots, and the fallback in PhotonNetworkCreateArrow
		/// when the index is outside NetworkPrefabList.
		/// </summary>
		[Header("箭矢预制体")]
		public GameObject PrefabArrow;

		/// <summary>
		/// Launch origin for every shot; CreateArrow does nothing while it is unassigned.
		/// </summary>
		[Header("箭矢发射位置")]
		public Transform FirePos;

		/// <summary>
		/// Launch speed handed to ProjectileSpeedV; OverwriteBattleData replaces it from battle
		/// data.
		/// </summary>
		[Header("箭矢速度")]
		public float ArrowSpeed = 12f;

		/// <summary>
		/// Passed both to the ballistic solver and to each spawned arrow's WindageSim, so the aim
		/// calculation and the simulated drag use the same value.
		/// </summary>
		[Header("箭矢风阻(箭矢逐渐减速)")]
		public float Windage = 1.5f;

		/// <summary>
		/// 在目标位置的最大随机散布量
		/// </summary>
		[Header("箭矢落点最大散布")]
		public float MaxDistribution = 1f;

		/// <summary>
		/// Animator wrapper bound to the unit's object in OnAwake; SetSpeed(0) on it freezes the
		/// full draw while a possessed aim is held.
		/// </summary>
		protected Mivador.Animation.AnimatorHelper _animator = new Mivador.Animation.AnimatorHelper();
		/// <summary>
		/// Supplies IKPercent (0 is no IK, 1 is full) and the IKLeftHand transform that points the
		/// bow; fetched from the unit object in OnAwake.
		/// </summary>
		protected ArcherAnimationEvent _aae;

		/// <summary>
		/// Provides the delay and hit box for the possessed kick in PossessAttack.
		/// </summary>
		[Header("踢人攻击判定模块")]
		[SerializeField]
		protected TroopUnitWeaponDetection MeeleWeaponDetection;
		/// <summary>
		/// Raises the attack-trigger, pre-attack, steady and after-attack callbacks that
		/// StartAiming subscribes to.
		/// </summary>
		[SerializeField]
		private UnitAnimationSteadyAttackEvent steady_attack_event;

		/// <summary>
		/// OnAwake sets this to false for archers regardless of the serialized value.
		/// </summary>
		[HideInInspector]
		public bool OnlyBattleAfterReachDestination = true;

		/// <summary>
		/// Minimum and maximum retreat speed; each stalemate picks a random value in this range,
		/// and the midpoint seeds m_CurStalemateSpeed.
		/// </summary>
		[Header("逃离时移动速度")]
		public Vector2 StalemateSpeedVector2 = new Vector2(1.5f, 2f);
		/// <summary>
		/// Minimum and maximum retreat time, read by the stalemate branches of CoBattle.
		/// </summary>
		[Header("逃离持续时间")]
		public Vector2 StalemateDuration = new Vector2(2f, 3f);

		/// <summary>
		/// Rebuilt every CoBattle pass from nearby building units, or replaced by the troop's
		/// locked targets when the first of them is a building; element 0 is the fallback target in
		/// GetTargetIncludingBuilding.
		/// </summary>
		protected List<TroopUnit> m_listBuildings;

		/// <summary>
		/// Returned by CurStalemateSpeed; starts at the speed range midpoint, for example (1.5 + 2)
		/// / 2 = 1.75, and each CoBattleStalemate overwrites it with the speed it was given.
		/// </summary>
		protected float m_CurStalemateSpeed = 0;

		/// <summary>
		/// Latest arrow-spawn ease from ArcherAttack, kept so CoResetBattleCoroutine can cancel a
		/// pending shot on a local troop.
		/// </summary>
		LORVIRAEase _lastCreateArrowEase;
		/// <summary>
		/// Latest IK ease from ArcherAttack; cancelling it also leads CoResetBattleCoroutine to
		/// reset the IK helper to zero.
		/// </summary>
		LORVIRAEase _lastIKEase;

		private float velocity_aim_fix;
		private float distance_aim_fix;
		/// <summary>
		/// Cleared at the start of CoBattleAttackSpecialMode and set only after its strike step;
		/// CoBattle reads it to decide whether to step back afterwards.
		/// </summary>
		private bool m_lastAttackSpecialModeSuccess;

		/// <summary>
		/// Copies tuning values from battle data onto this unit; a null item leaves the serialized
		/// values in place.
		/// </summary>
		public override void OverwriteBattleData(UnitBattleDataItem data)
		{
			if (null == data)
			{
				return;
			}

			AttackInterval = data.AttackInterval;
			StalemateDistance = data.StalemateDistance;
			StalemateSpeedVector2 = data.StalemateSpeed;
			StalemateDuration = data.RangeStalemateDuration;
			ArrowSpeed = data.RangeArrowSpeed;
			MaxDistribution = data.RangeArrowDistribution;
			Windage = data.RangeArrowWindage;

			// Recomputed so the current retreat speed matches the new range instead of the old
			// inspector midpoint.
			m_CurStalemateSpeed = (data.StalemateSpeed.x + data.StalemateSpeed.y) / 2;
		}

		/// <summary>
		/// One-time setup: registers this component on the archer unit, binds the animator and IK
		/// helper, and widens targeting to buildings.
		/// </summary>
		protected override void OnAwake()
		{
			OnlyBattleAfterReachDestination = false;

			_targetSeekingValidChanged.OnValueChanged += (old, newV) =>
			{
			};

			(TroopUnitReference as TroopUnitArcher).Battle_archer = this;

			// The IK helper lives on the unit object, not on this component's object, so it is
			// fetched through TroopUnitReference.
			_aae = TroopUnitReference.GetComponent<ArcherAnimationEvent>();
			_animator.Init(TroopUnitReference.gameObject);

			// Bitwise OR keeps the unit's existing extra target types and adds buildings.
			TroopUnitReference.AdditionalTargetBuildingType |= TroopUnit.TroopUnitTypeEnum.BUILDING_UNIT;

			// When set on the prefab, the whole parent troop gets KEEP_FORMATION; CoBattle later
			// reads that troop property back into this field.
			if (KeepFormationObsolete)
			{
				TroopUnitReference.ParentTroop.AddProperty(Troop.KEEP_FORMATION);
			}

			// Seeds the retreat speed with the midpoint of the serialized range.
			m_CurStalemateSpeed = (StalemateSpeedVector2.x + StalemateSpeedVector2.y) / 2;
		}

        /// <summary>
        /// Editor aid that draws a line from the unit to its current target while selected.
        /// </summary>
        private void OnDrawGizmosSelected()
        {
            if (IsTargetValid)
            {
                Debug.DrawLine(TroopUnitReference.gameObject.transform.position,TargetSeeking.gameObject.transform.position);
            }
        }

        /// <summary>
        /// Drops the stored reset-coroutine handle so a later StartBattle does not call
        /// StopCoroutine with a handle from before the disable.
        /// </summary>
        private void OnDisable()
		{
            _lastCoResetBattleCoroutine = null;
		}

		/// <summary>
		/// Per-frame facing and IK upkeep, run only by the client that controls this unit's view.
		/// </summary>
		private void LateUpdate()
		{
            if (!IsInit()) return;
			if (!TroopUnitReference.InChargeOfThisView) return;

			// While the agent is walking a path, the bow arm is released so it does not stay aimed
			// during movement.
			if (TroopUnitReference.AgentHasPath && !TroopUnitReference.AgentIsStopped)
			{
				_aae.IKPercent = 0;
			}

			if (TroopUnitReference.IsKnockDownStatus)
				_aae.IKPercent = 0;


            // The IK resets above still run while battle is paused; only turning and speed updates
            // are skipped.
            if (PauseBattle) return;

            bool faceEnemy = HasAbilityFaceEnemy;
			if (!TroopUnitReference.IsPossess)
			{
				// An AI-driven archer turns toward its target, or toward the first nearby building
				// when it has no valid target, whenever it can face enemies, has a target in
				// radar, or is attacking, locked on or dodging.
				if (faceEnemy || TargetWithinRadar()
                    || TroopUnitReference.TroopUnitStatus == TroopUnit.TroopUnitStatusEnum.TARGET_ATTACK
                    || TroopUnitReference.TroopUnitStatus == TroopUnit.TroopUnitStatusEnum.TARGET_LOCK
                    || TroopUnitReference.TroopUnitStatus == TroopUnit.TroopUnitStatusEnum.DODGE
                    )
				{
					LookAtTroopUnitTarget(GetTargetIncludingBuilding(), 720);
				}

				// With no path and nothing to shoot, the unit faces its troop or the troop's
				// nearest target instead.
				if (!Agent.hasPath && null == GetTargetIncludingBuilding())
				{
					LookAtTroopOrTroopNearestTarget(720);
				}

				// Speed updates run only for AI-controlled units; a possessed unit's speed is set
				// by the aiming methods.
				UpdateSpeed();
			}
		}

        /// <summary>
        /// Retreat speed read by the base class; it reflects the last CoBattleStalemate call.
        /// </summary>
        protected override float CurStalemateSpeed
        {
            get { return m_CurStalemateSpeed; }
        }

        /// <summary>
        /// Target priority: a valid TargetSeeking first, then the first nearby building, otherwise
        /// null.
        /// </summary>
        TroopUnit GetTargetIncludingBuilding()
		{
			if (IsTargetValid)
				return TargetSeeking;
			else if (!m_listBuildings.IsNullOrEmpty())
			{
				return m_listBuildings[0];
			}
			else
				return null;
		}

		/// <summary>
		/// Reaction to battle messages: the sender becomes the target for any message, but only the
		/// two attack messages switch the unit to DODGE, and nothing changes while it is
		/// mid-attack.
		/// </summary>
		protected override void OnBattleMsg(string msg, System.Object u, System.Object e)
		{
			if (TroopUnitReference.TroopUnitStatus == TroopUnit.TroopUnitStatusEnum.TARGET_ATTACK)
				return;
			TroopUnit tu = u as TroopUnit;
			if (tu == null)
				return;
			// The target is taken before the message name is checked, so other messages also
			// retarget the unit.
			TargetSeeking = tu;
			if (msg != "WILLUNDERATTACK" && msg != "UNDERATTACK")
				return;

			TroopUnitReference.TroopUnitStatus = TroopUnit.TroopUnitStatusEnum.DODGE;
		}

		/// <summary>
		/// After a DropEnd event there is about a 30% chance (a roll above 70 out of 100) to show
		/// the Angry emotion for 3 seconds.
		/// </summary>
		protected override void OnUnitCommonEvent(string eventName, object u, object e)
		{
			if (eventName == "DropEnd" && UnityEngine.Random.Range(0f, 100f) > 70f)
			{
				Share<EmotionMgr>.Instance("Shield").ShowEmotion(TroopUnitReference, "Angry", duration: 3);
			}
		}

		/// <summary>
		/// 容许多种箭矢发射，不仅仅只有本单位克隆本体单位预制体
		/// 有特殊箭矢预制体需求时，每种预制体都需要添加到NetworkPrefabList中
		/// <!-- 预制体序号0 -->
		/// <!-- 预制体序号1 -->
		/// <!-- 预制体序号2 -->
		/// <!-- 预制体序号x -->正好是NetworkPrefabList对应的下标
		/// "prefabIndex传入参数为下标"
		/// </summary>
		/// <param name="prefabIndex"></param>
		/// <param name="firePos"></param>
		/// <param name="targetPos"></param>
		/// <param name="speed"></param>
		/// <param name="damage"></param>
		public void PhotonNetworkCreateArrow(int prefabIndex, Vector3 firePos, Vector3 targetPos, Vector2 speed, float damage)
		{
			// RPC receiver that runs on every client, the sender included; resetting animator
			// speed undoes a freeze left by aiming.
			_animator.SetSpeed(1);
			GameObject arrow = null;

			// A null list counts as empty, so any index then falls back to PrefabArrow; indices
			// within the list pick the networked prefab of that position.
			if ( prefabIndex < (TroopUnitReference.NetworkPrefabList?.Count ?? 0))
			{
				arrow = GameObject.Instantiate(TroopUnitReference.NetworkPrefabList[prefabIndex]);
			}
			else
			{
				// 特殊情况
				arrow = GameObject.Instantiate(PrefabArrow);
			}

			arrow.transform.position = firePos;
			WeaponArrow bullet = arrow.GetComponent<WeaponArrow>();
			// Any negative damage means "use the unit's default", as the -1 defaults of the
			// callers do.
			bullet.DefaultDamage = damage < 0 ? TroopUnitReference.DefaultDamage : damage;
			bullet.GroupID = TroopUnitReference.ParentTroop.GroupID;
			bullet.TU = TroopUnitReference;
			Rigidbody bulletRb = arrow.GetComponent<Rigidbody>();

			// Only the horizontal direction is kept; the solver's two components are spread back
			// out, so direction (0.6, 0, 0.8) with speed (10, 5) gives velocity (6, 5, 8).
			Vector3 horizonOffset = GameUtility.HorizonOffset(targetPos, firePos).normalized;

			bulletRb.velocity = new Vector3(horizonOffset.x * speed.x, speed.y, horizonOffset.z * speed.x);
			// The arrow is turned to face its initial velocity so its visual matches the launch
			// direction.
			arrow.transform.rotation = Quaternion.LookRotation(bulletRb.velocity, Vector3.up);
			WindageSim sim = arrow.GetComponent<WindageSim>();
			if (sim != null)
			{
				sim.Windage = Windage;
			}
		}

		/// <summary>
		/// 创建一支箭矢
		/// 敌方持有的箭矢仅作为辨识敌我关系而存在
		/// 箭矢的实际伤害结算是根据物理碰撞引擎实时结算的
		/// </summary>
		/// <param name="targetPos"></param>
		/// <param name="arrowPrefab"></param>
		protected void CreateArrow(Vector3 targetPos, GameObject arrowPrefab, float maxErrors = 1, float damage = -1, bool useMaxErrorsRegardlessDistance = false)
		{
			// Spawns one ballistic arrow toward targetPos, with scatter growing with distance;
			// single player spawns it directly, otherwise every client spawns it through the RPC.
			if (null == FirePos || null == _aae) return;

			// The launch point is moved 0.5 from FirePos toward the left-hand IK target, matching
			// where the drawn arrow sits.
			Vector3 _firePos = FirePos.position + (_aae.IKLeftHand.position - FirePos.position).normalized * 0.5f;
			float dis = (_firePos - targetPos).magnitude;
			// Scatter scale from horizontal distance: 6 or less gives 0, 12 or more gives 1, and 9
			// gives 0.5, so close shots land on the point.
			float fixFactor = Mathf.Clamp01((GameUtility.HorizonOffset(_firePos, targetPos).magnitude - 6) / 6);
			if (useMaxErrorsRegardlessDistance)
			{
				fixFactor=1;
			}
            // Scatter is applied on X and Z only; with maxErrors 1 and factor 0.5 the point moves
            // up to 0.5 each way.
            targetPos += new Vector3(UnityEngine.Random.Range(-maxErrors, maxErrors), 0, UnityEngine.Random.Range(-maxErrors, maxErrors)) * fixFactor;

            // The solver receives the tangent of 50 degrees (about 1.19) as its last argument and
            // returns horizontal speed in x and vertical speed in y.
            Vector2 speed = ProjectileUtility.ProjectileSpeedV(ArrowSpeed, Windage, _firePos, targetPos, Mathf.Tan(50 * Mathf.Deg2Rad));

			// In single player the arrow is built here; any other mode sends the already scattered
			// target and solved speed to all clients, so each copy flies the same path.
			if (Singleton<SWSNetworkManager>.shared.PlayMode == SWSNetworkManager.NetworkPlayMode.SinglePlayer)
			{
				GameObject arrow = GameObject.Instantiate(arrowPrefab);

				arrow.transform.position = _firePos;
				WeaponArrow bullet = arrow.GetComponent<WeaponArrow>();
				bullet.DefaultDamage = damage < 0 ? TroopUnitReference.DefaultDamage : damage;
				bullet.GroupID = TroopUnitReference.ParentTroop.GroupID;
				bullet.TU = TroopUnitReference;
				Rigidbody bulletRb = arrow.GetComponent<Rigidbody>();

				Vector3 horizonOffset = GameUtility.HorizonOffset(targetPos, _firePos).normalized;

				bulletRb.velocity = new Vector3(horizonOffset.x * speed.x, speed.y, horizonOffset.z * speed.x);
				arrow.transform.rotation = Quaternion.LookRotation(bulletRb.velocity, Vector3.up);

				WindageSim sim = arrow.GetComponent<WindageSim>();
				if (sim != null)
				{
					sim.Windage = Windage;
				}

				// The left hand is placed 2 units along the flight direction so the bow ends
				// pointing where the arrow went.
				_aae.IKLeftHand.transform.position = _firePos + bulletRb.velocity.normalized * 2;
			}
			else {
				// The PhotonView sits on a parent object, and the prefab is sent by its index in
				// NetworkPrefabList.
				Photon.Pun.PhotonView view = GetComponentInParent<PhotonView>();
				view.RPC("PhotonNetworkCreateArrow",
					RpcTarget.All,
					 GetArrowPrefabIndex(arrowPrefab),
					_firePos,
					targetPos,
					speed,
					damage
					);
			}


		}

		/// <summary>
		/// 获取箭支是 克隆本单位默认箭支还是 单位自定的针对特定单位的特殊箭支
		/// </summary>
		/// <param name="arrowPrefab"></param>
		/// <returns></returns>
		int GetArrowPrefabIndex(GameObject arrowPrefab)
		{
			int count = 0;
			foreach(var item in TroopUnitReference.NetworkPrefabList)
			{
				if(arrowPrefab == item)
				{
					return count;
				}

				count++;
			}

			//如果没有匹配到的箭支 返回0 视为默认 克隆本单位
			return 0;

		}
		/// <summary>
		/// 无视箭速，按照最大射程发射箭矢
		/// </summary>
		protected void CreateArrow_MaxRange(Vector3 direction, float max_range, GameObject arrow_prefab, float max_errors = 1f, float damage = -1, bool using_windage=false,Vector3? firepos_offset = null)
		{
			// Possessed shot that ignores ArrowSpeed: the velocity comes from a parabolic range
			// solver for the given direction, and the solver range is max_range randomly shifted
			// by up to max_errors either way.
			Vector3 firepos = Vector3.zero;
			// FirePos is first turned toward the crosshair so an optional offset is applied in an
			// aim-aligned frame.
			FirePos.LookAt((CurrentBaseT<PossessController>.current.AimCrosshair).transform.position);
			if (!firepos_offset.HasValue)
			{
				firepos = FirePos.position+(_aae.IKLeftHand.position - FirePos.position).normalized*0.5f;
			}
			else
			{
				// The offset is read in FirePos local space; with the default (2, 2, 10) the arrow
				// starts 2 right, 2 up and 10 forward of FirePos, then 0.5 toward the hand.
				firepos = FirePos.TransformPoint(firepos_offset.Value) + (_aae.IKLeftHand.position - FirePos.position).normalized * 0.5f;
			}

			// For example, a 60 range with max_errors 1 solves for somewhere between 59 and 61.
			Vector3 velocity = ProjectileUtility.ProjectileVelocity_Range_Parabola(max_range + UnityEngine.Random.Range(-max_errors, max_errors), direction);
			GameObject arrow = GameObject.Instantiate(arrow_prefab);

			arrow.transform.position = firepos;
			WeaponArrow bullet = arrow.GetComponent<WeaponArrow>();
			bullet.DefaultDamage = damage < 0 ? TroopUnitReference.DefaultDamage : damage;
			bullet.GroupID = TroopUnitReference.ParentTroop.GroupID;
			bullet.TU = TroopUnitReference;
			Rigidbody bulletRb = arrow.GetComponent<Rigidbody>();

			bulletRb.velocity = velocity;
			arrow.transform.rotation = Quaternion.LookRotation(bulletRb.velocity, Vector3.up);

			WindageSim sim = arrow.GetComponent<WindageSim>();
			if (sim != null)
			{
				// Without windage the WindageSim is switched off, so the arrow follows the plain
				// parabola the solver assumed.
				if (!using_windage)
				{
					sim.enabled = false;
				}
				else
				{
					sim.Windage = Windage;
				}
			}

			// Here the hand is set in local space from FirePos's local position plus the unit
			// launch direction.
			_aae.IKLeftHand.transform.localPosition = FirePos.localPosition + bulletRb.velocity.normalized;

			//网络模式下，通知其他客户端创建表现用的箭矢
			if (Singleton<SWSNetworkManager>.shared.IsMultiPlayers)
			{
				(TroopUnitReference as TroopUnitArcher).PunArcherPossessAttack_OthersCreateFakeArrow(firepos, damage, velocity,using_windage);
			}
		}

		/// <summary>
		/// 以固定时间间隔进行多次直线射击
		/// 不驱动IK
		/// </summary>
		/// <param name="targetPos"></param>
		/// <param name="arrowPrefab"></param>
		/// <param name="round"></param>
		/// <param name="interval"></param>
		/// <param name="maxErrors"></param>
		/// <param name="damage"></param>
		/// <returns></returns>
		public IEnumerator ArcherAttackWithoutIK(Vector3 targetPos
			, GameObject arrowPrefab
			, int round
			, float interval
			, float maxErrors
			, float damage = -1
			, bool useMaxErrorsRegardlessDistance = false)
		{
			// Repeated straight shots from a single animation; roundLeft is a field so
			// ArcherAttackWithoutIKInterrupt can end the loop early. With 3 rounds and 0.2
			// interval, arrows leave at 0.6, 0.8 and 1.0 seconds.
			roundLeft = round;
			_animator.SetTrigger("Attack");
			_animator.SetInteger("AttackIndex", 2);

			// IK is disabled and the hand pinned 0.7 ahead of FirePos along the unit's forward, so
			// the bow points straight ahead.
			_aae.IKPercent = 0;
			//calc hand position,火焰直线状箭支专用
			_aae.IKLeftHand.transform.position = FirePos.position + TroopUnitReference.transform.forward * 0.7f;

			// Wind-up before the first arrow, the same 0.6 seconds the arrow ease takes in
			// ArcherAttack.
			yield return new WaitForSeconds(0.6f);
			while (roundLeft > 0)
			{
				_animator.SetTrigger("AttackLoop");
				// Only the owning view spawns arrows, because CreateArrow already replicates in
				// multiplayer; the sound plays on every instance running this coroutine.
				if (TroopUnitReference.InChargeOfThisView)
				{
					CreateArrow(targetPos, arrowPrefab, maxErrors, damage, useMaxErrorsRegardlessDistance);
				}
				TroopUnitReference.UnitSound.PlaySound(SEShooting);
				roundLeft--;
				// There is no wait after the last round, so the idle trigger follows it directly.
				if (roundLeft > 0 && interval > 0)
				{
					yield return new WaitForSeconds(interval);
				}
			}

			// Clears any leftover loop trigger before going back to idle.
			_animator.ResetTrigger("AttackLoop");
			_animator.SetTrigger("Idle");
		}
		/// <summary>
		/// Rounds still to fire in the running ArcherAttackWithoutIK; zero ends its loop.
		/// </summary>
		int roundLeft = 0;
		/// <summary>
		/// Stops the loop after the current iteration; the idle transition at the end still runs.
		/// </summary>
		public void ArcherAttackWithoutIKInterrupt()
		{
			roundLeft = 0;
		}

        /// <summary>
        /// 网络模式下其他客户端播放弓箭攻击动作
        /// </summary>
        /// <param name="targetUnitPhotonID"></param>
        /// <param name="targetPos"></param>
        public void PhotonNetworkArcherAttack(int targetUnitPhotonID, Vector3 targetPos)
		{
			// Remote-side copy of ArcherAttack: it warns the target, plays the draw and eases the
			// IK, but spawns no arrow, since arrows arrive through PhotonNetworkCreateArrow from
			// the owner.
			if (targetUnitPhotonID != 0)
			{
				// A view ID of 0 means the shot had no target unit.
				var tu = PhotonView.Find(targetUnitPhotonID);
				if (null != tu)
				{
					BattleUtility.BattleMsg(tu.gameObject, "WILLUNDERATTACK", TroopUnitReference, null);
				}
			}

			_animator.SetSpeed(1);
			_animator.SetTrigger("Attack");
			_animator.SetInteger("AttackIndex", 1);
			_aae.IKPercent = 0;
			// IK rises linearly from 0 to 1 over 0.333 seconds, and is cancelled and zeroed if the
			// unit becomes possessed or dies.
			LORVIRAEase ease = new LORVIRAEase();
			ease.OnEasing += ((percent) =>
			{
				_aae.IKPercent = (percent);
				if (TroopUnitReference.IsPossess || !TroopUnitReference.IsUnitAlive)
				{
					ease.Cancel();
					_aae.IKPercent = 0;
				}
			});
			ease.StartEasing(0.333f, LORVIRAEase.EaseType.linear);

			// This 0.6 second ease only plays the shot sound when it finishes, keeping it in step
			// with the owner's arrow.
			LORVIRAEase createArrowEase = new LORVIRAEase();

			createArrowEase.OnEasing += ((percent) =>
			{
				if (TroopUnitReference.IsPossess || !TroopUnitReference.IsUnitAlive)
				{
					createArrowEase.Cancel();
				}
			});
			createArrowEase.OnFinish += (() =>
			{
				TroopUnitReference.UnitSound.PlaySound(SEShooting);
			});
			createArrowEase.StartEasing(0.6f, LORVIRAEase.EaseType.linear);

            // The hand is aimed along the same solved launch direction as CreateArrow, placed 0.7
            // from FirePos.
            Vector3 firePos = FirePos.position;
            Vector2 speed = ProjectileUtility.ProjectileSpeedV(ArrowSpeed
                , Windage
                , firePos
                , targetPos
                , Mathf.Tan(50 * Mathf.Deg2Rad));

            Vector3 horizonOffset = GameUtility.HorizonOffset(targetPos, firePos).normalized;
            Vector3 iKlefthandPos = new Vector3(horizonOffset.x * speed.x, speed.y, horizonOffset.z * speed.x);

            _aae.IKLeftHand.transform.position = firePos + iKlefthandPos.normalized * 0.7f;
        }

        /// <summary>
        /// 创建一只保持弓箭手的IK动作，以FirePos为发射原点发射一支箭矢
        /// 不采用动画事件中正式发射
        /// 固定的执行时间，可能会使弓箭手拉弓时的弓箭（保持IK的骨骼）角度产生瞬间的抖动
        /// </summary>
        /// <param name="targetPos">向该Vector3位置射击</param>
        /// <param name="arrowPrefab">本次射击使用的箭矢预制体</param>
        /// <param name="targetUnit">箭矢的目标TroopUnit，有目标时以目标位置为准，默认没有追踪目标</param>
        /// <param name="maxErrors">箭矢落点的最大随机散布，越大落点越随机，默认1</param>
        /// <param name="damage">箭矢的伤害值，默认-1为单位预制体定义的伤害值</param>
        /// <param name="useMaxErrorsRegardlessDistance">箭矢的最大散布是否不受与目标距离的影响，默认受影响</param>
        /// <returns></returns>
        public IEnumerator ArcherAttack(Vector3 targetPos
			, GameObject arrowPrefab
			, TroopUnit targetUnit = null
			, float maxErrors = 1
			, float damage = -1
			, bool useMaxErrorsRegardlessDistance = false)
		{

			// Other clients are told to play the same draw; the aim point sent is the target's
			// mass centre plus AIAimingTargetPosFix, or targetPos when there is no target unit.
			if (Singleton<SWSNetworkManager>.shared.IsMultiPlayers)
			{
				int targetUnitPhotonViewID = 0;
				if (null != targetUnit)
				{
					targetUnitPhotonViewID = TroopUnit.GetViewID(targetUnit);
				}
				GetComponentInParent<PhotonView>().RPC("PhotonNetworkArcherAttack",
					RpcTarget.Others,
					targetUnitPhotonViewID,
					null == targetUnit ?
								   targetPos
						  :
						  targetUnit.MassCenter + AIAimingTargetPosFix(targetUnit)
					);

			}

			// AttackIndex 1 selects the draw-and-release animation also used by the remote copy
			// and StartAiming.
			_animator.SetTrigger("Attack");
			_animator.SetInteger("AttackIndex", 1);
			_aae.IKPercent = 0;

			LORVIRAEase ease = new LORVIRAEase();
			// Stored so a battle reset can cancel this ease mid-draw.
			_lastIKEase = ease;

            ease.OnEasing += ((percent) =>
            {
                _aae.IKPercent = (percent);


                if (TroopUnitReference.IsPossess || !TroopUnitReference.IsUnitAlive)
                {
                    ease.Cancel();
                    _aae.IKPercent = 0;
                }
            });
			ease.StartEasing(0.333f, LORVIRAEase.EaseType.linear);

			// The arrow is spawned when this 0.6 second ease finishes, at the target's position at
			// that moment rather than at the call.
			LORVIRAEase createArrowEase = new LORVIRAEase();

			_lastCreateArrowEase = createArrowEase;

			createArrowEase.OnEasing += ((percent) =>
			 {
				 if (TroopUnitReference.IsPossess || !TroopUnitReference.IsUnitAlive)
				 {
					 createArrowEase.Cancel();
				 }
			 });
			createArrowEase.OnFinish += (() =>
			{
				if (null == targetUnit)
				{
					CreateArrow(targetPos, arrowPrefab, maxErrors, damage, useMaxErrorsRegardlessDistance);
					TroopUnitReference.UnitSound.PlaySound(SEShooting);
				}
				else
				{
					CreateArrow(targetUnit.MassCenter + AIAimingTargetPosFix(targetUnit), arrowPrefab, maxErrors, damage, useMaxErrorsRegardlessDistance);
					TroopUnitReference.UnitSound.PlaySound(SEShooting);
				}
			});
			createArrowEase.StartEasing(0.6f, LORVIRAEase.EaseType.linear);

			// Guards the one-time hand placement in the wait predicate below.
			bool init = false;

			//超时强制结束，如果没有中断射击，锁定位置不变更
			yield return new WaitForTimeOut(1f, () =>
			{
				if (null != targetUnit && !targetUnit.IsUnitAlive)
				{
				   _aae.IKPercent = 0;
					return false;
				}

				if (!init)
				{
					init = true;
					//calc hand position
					Vector3 firePos = FirePos.position;
					if (null != targetUnit )
					{
						targetPos = targetUnit.MassCenter + AIAimingTargetPosFix(targetUnit);
					}

					Vector2 speed = ProjectileUtility.ProjectileSpeedV(ArrowSpeed, Windage, firePos, targetPos, Mathf.Tan(50 * Mathf.Deg2Rad));
					Vector3 horizonOffset = GameUtility.HorizonOffset(targetPos, firePos).normalized;
					Vector3 iKlefthandPos = new Vector3(horizonOffset.x * speed.x, speed.y, horizonOffset.z * speed.x);

					_aae.IKLeftHand.transform.position = firePos + iKlefthandPos.normalized * 0.7f;
				}

				return true;
			});
		}

		/// <summary>
		/// Archers aim at the exact mass centre of their target.
		/// </summary>
		protected override Vector3 AIAimingTargetPosFix(TroopUnit target_unit)
		{
			return Vector3.zero;
		}

        /// <summary>
        /// 攻击了一个具备特殊攻击方式的单位（建筑）
        /// </summary>
        /// <param name="tuTarget"></param>
        /// <returns></returns>
        protected IEnumerator CoBattleAttackSpecialMode(TroopUnit tuTarget)
		{
			// Moves to a building or special target, waits to reach it, optionally hands off to a
			// custom attack, then deals one blunt hit and returns toward the troop.
			m_lastAttackSpecialModeSuccess = false;
			// Kept so the previous target is restored after the strike.
			TroopUnit preTargetSeeking = TargetSeeking;

			TroopUnitReference.TroopUnitStatus = TroopUnit.TroopUnitStatusEnum.TARGET_ATTACK;

			//是否需要移动？
			float attackBuildingDistance = 0.5f;

			// Reach distance is 0.5 plus both radii; with radii 2 and 0.5 a destination within 3
			// of the target needs no new path.
			bool bNeedMove = true;
			if ((TroopUnitReference.Agent.destination - tuTarget.transform.position).sqrMagnitude <= (attackBuildingDistance + tuTarget.Radius + TroopUnitReference.Radius) * (attackBuildingDistance + tuTarget.Radius + TroopUnitReference.Radius))
			{
				bNeedMove = false;
			}

			if (bNeedMove)
			{
				// For a building the destination is on its edge facing this unit (its centre plus
				// its radius toward us); other targets are approached at their centre.
				Vector3 direction = (this.transform.position - tuTarget.transform.position).normalized;

				Vector3 destinationPoint = tuTarget is TroopUnitBuilding ?
					tuTarget.transform.position + direction * tuTarget.Radius
					: tuTarget.transform.position;

				TroopUnitReference.SetDestination(destinationPoint, false, true);
			}

			// When more than 5 units of path remain, this call ends here; the strike sequence runs
			// only in the else branch.
			if (TroopUnitReference.AgentHasPath && TroopUnitReference.Agent.remainingDistance > 5)
			{

			}
			else
			{
				//开始攻击动作
				float time = 2;

				while (time > 0)
				{
					if (null == tuTarget)
					{
						TroopUnitReference.SetDestination(TroopUnitReference.ParentTroop.transform.position, true);
						yield break;
					}

					if (!tuTarget.IsUnitAlive)
					{
						TroopUnitReference.SetDestination(TroopUnitReference.ParentTroop.transform.position, true);
						yield break;
					}
					TargetSeeking = tuTarget;
					if ((tuTarget.transform.position - this.transform.position).sqrMagnitude <= (attackBuildingDistance + tuTarget.Radius + TroopUnitReference.Radius) * (attackBuildingDistance + tuTarget.Radius + TroopUnitReference.Radius))
					{
						break;
					}

					time -= Time.deltaTime;

					if (time <= 0)
					{
						yield break;
					}

                    yield return null;
                }

				// Half a second spent turning toward the target before striking.
				time = 0.5f;

				while (time > 0)
				{
					LookAtTroopUnitTarget(720);
					time -= Time.deltaTime;

                    yield return null;
                }


				// The first registered custom building attack whose IsValid accepts this unit runs
				// instead, with 0.5 s before and 1 s after, and the coroutine then ends without
				// setting the success flag.
				if (null != BattleMgr?.listAttackBuildingCustom)
				{
					foreach (ITroopUnitBattleAttackCustom attackCustom in BattleMgr.listAttackBuildingCustom.EmptyIfNull())
					{
						if (attackCustom.IsValid(TroopUnitReference, tuTarget, _nearestUnits))
						{
							yield return new WaitForSeconds(0.5f);
							yield return attackCustom.CoAttack(TroopUnitReference, tuTarget, _nearestUnits);
							yield return new WaitForSeconds(1f);
							yield break;
						}
					}

				}

				// Attack animation 3, then 0.3 s until the hit lands; damage is applied only if
				// the target is still alive.
				TroopUnitReference.PunPlayAttackAnimation(3);
				yield return new WaitForSeconds(0.3f);
				if (null != tuTarget && tuTarget.IsUnitAlive)
				{
					tuTarget.TakeDamage(TroopUnitReference.DefaultDamage, TroopUnitReference.transform, DamageTypeEnum.BLUNT);
					m_lastAttackTime = Time.time;
				}



				TroopUnitReference.UnitSound.PlaySound(SEMelee);
				// The flag is set even when no damage landed in the step above.
				m_lastAttackSpecialModeSuccess = true;
				yield return new WaitForSeconds(0.3f);
				TroopUnitReference.PunSetTrigger("Idle");
				// After the strike the unit heads back to its troop, becomes TARGET_LOCK and gets
				// its earlier target back.
				TroopUnitReference.SetDestination(TroopUnitReference.ParentTroop.transform.position, true);

				TroopUnitReference.TroopUnitStatus = TroopUnit.TroopUnitStatusEnum.TARGET_LOCK;
				TargetSeeking = preTargetSeeking;

                yield return null;
            }
		}

		/// <summary>
		/// One AI shot: picks a target from detection, warns it with both attack messages, raises
		/// the common Attack event and waits for ArcherAttack with PrefabArrow and MaxDistribution.
		/// </summary>
		protected IEnumerator CoBattleAttack()
		{
			DetectTargets();

			_targetAttack = null;

			_targetAttack = DispatchEnemies();

			TargetSeeking = _targetAttack;

			if (!IsTargetValid)
			{
				yield break;
			}

			// The attack time is stamped before the shot starts, at the moment the target is
			// committed.
			m_lastAttackTime = Time.time;

			TroopUnitReference.TroopUnitStatus = TroopUnit.TroopUnitStatusEnum.TARGET_ATTACK;

			BattleUtility.BattleMsg(TargetSeeking.gameObject, "WILLUNDERATTACK", TroopUnitReference, null);

			BattleUtility.BattleMsg(TargetSeeking.gameObject, "UNDERATTACK", TroopUnitReference, null);

			TroopUnitReference.OnCommonEvent?.Invoke("Attack", null, null);
			// Enter the attack mode.
			yield return StartCoroutine(ArcherAttack(TargetSeeking.MassCenter, PrefabArrow, TargetSeeking, MaxDistribution));

		}

		/// <summary>
		/// Retreat phase: the unit locks on, adopts the given speed and calls EvadeNearbyEnemies
		/// with the given angle, speed and distance while the timed wait runs.
		/// </summary>
		protected IEnumerator CoBattleStalemate(TroopUnit target, float distance, float duration, float stalemateSpeed, float stalemateAngle)
		{
			TroopUnitReference.TroopUnitStatus = TroopUnit.TroopUnitStatusEnum.TARGET_LOCK;
			//逃避走低速，原速在攻击时获取
			m_CurStalemateSpeed = stalemateSpeed;
			if (null != target && target.IsUnitAlive)
			{
				TargetSeeking = target;
			}
			// A disabled agent skips the retreat entirely.
			if (!Agent.enabled)
			{
				yield break;
			}

            // Each check keeps a given living target, otherwise re-detects within the near
            // stalemate distance plus 0.2; finding nothing makes the predicate return false.
            yield return new WaitForTimeOut(duration, 0.5f, () =>
            {
                if (null != target && target.IsUnitAlive)
                {
                    TargetSeeking = target;
                }
                else
                {
                    DetectTargets(0, CurStalemateDistance.y + 0.2f);
                    if (!IsTargetValid)
                    {
                        return false;
                    }
                }
				EvadeNearbyEnemies(stalemateAngle, stalemateSpeed, distance);
				return true;
            });

			yield return null;
		}

		/// <summary>
		/// Lets the archer override command handling: a non-local troop with nearby buildings
		/// returns -1 and true unless a valid target is within StalemateDistance.y; HOLD_POSITION
		/// and GUARD give -1 and report whether the command has finished.
		/// </summary>
		protected override bool DescendantOverrideHandleCommand(TroopCommandEnum command, out float ret)
		{
			//非部队领军的时候（交由子部队自动处理作战）
			if (!IsLocalTroop)
			{
				//有攻击建筑目标时，攻击建筑而非协防本队
				if (null != m_listBuildings && m_listBuildings.Count > 0)
				{
					if (!IsTargetValid || !((TargetSeeking.AgentPosition - TroopUnitReference.AgentPosition).magnitude < StalemateDistance.y))
					{
						ret = -1;
						return true;
					}
				}
			}

			ret = 0;
			if (command == TroopCommandEnum.HOLD_POSITION
				|| command == TroopCommandEnum.GUARD)
			{
				ret = -1;
				return TroopUnitReference?.TroopCommandFinished ?? false;
			}

			return false;
		}

		/// <summary>
		/// Main AI loop, run only by the owning view; it never exits on its own and is stopped
		/// through StartBattle.
		/// </summary>
		protected override IEnumerator CoBattle()
		{
			while (!IsInit())
			{
				yield return null;
			}

			if (!TroopUnitReference.InChargeOfThisView) yield break;

			float far = CurStalemateDistance.x;
			float close = CurStalemateDistance.y;

			//减少同时判定
			yield return new WaitForSeconds(UnityEngine.Random.Range(0, 0.1f));

			bool firstTime = true;

			while (true)
			{
				_targetAttack = null;
				DetectTargets();


				float returnFormationWaitTime = -1;
				bool bRequireBattle = false;
				// Buildings near this unit are re-queried every pass, so m_listBuildings never
				// carries over between passes.
				m_listBuildings = Singleton<TroopUnitMgr>.shared.NearestUnits(TroopUnitReference,5,new Vector2(-1,1), false, TroopUnitMgr.DetectTypeEnum.Cylinder, TroopUnit.TroopUnitTypeEnum.BUILDING_UNIT);
				// For a local troop with no locked targets, the aggression setting swaps MOVE and
				// MOVEATTACK before the command is handled.
				if (TroopUnitReference.ParentTroop.IsLocalTroop && TroopUnitReference.ParentTroop.LockTargetUnits.Count == 0)
				{
					if (PositiveAttackMode)
					{
						if (TroopUnitReference.UnitCommand == TroopCommandEnum.MOVE)
						{
							TroopUnitReference.UnitCommand = TroopCommandEnum.MOVEATTACK;
						}
					}
					else
					{
						if (TroopUnitReference.UnitCommand == TroopCommandEnum.MOVEATTACK)
						{
							TroopUnitReference.UnitCommand = TroopCommandEnum.MOVE;
						}
					}

					// A formation-keeping troop handles commands with 0.01, otherwise 0.2; a
					// positive result is a wait before the next pass.
					returnFormationWaitTime = HandleCommand(ShouldKeepFormation ? 0.01f : 0.2f);
					//进入战斗后，如果有选中目标，则优先使用COMMAND指令
					//否则再使用TroopUnitBattle的寻找合适攻击范围的目标进行攻击
					//指令优先于寻找攻击目标
					//攻击指令交由列表进行切换

				}
				else
				{
					returnFormationWaitTime = HandleCommand(0.01f);
				}

				// A command that asks for a wait skips combat for this pass.
				if (returnFormationWaitTime > 0)
				{
					yield return new WaitForSeconds(returnFormationWaitTime);
				}
				else
				{
					// With no unit target and no building nearby the unit drops to NONE status.
					if (!IsTargetValid && m_listBuildings.IsNullOrEmpty())
					{
						TroopUnitReference.TroopUnitStatus = TroopUnit.TroopUnitStatusEnum.NONE;
					}
                    #region 设置当前需求
                    try
                    {
						// A building as the first locked target replaces the nearby list with the
						// troop's locked units and forces battle; otherwise nearby buildings
						// require battle unless a unit target is inside the near stalemate
						// distance or the attack interval has not elapsed.
						if (TroopUnitReference.ParentTroop.LockTargetUnits.Count > 0)
						{
							if (TroopUnitReference.ParentTroop.LockTargetUnits[0] is TroopUnitBuilding)
							{
								m_listBuildings.Clear();
								m_listBuildings.AddRange(TroopUnitReference.ParentTroop.LockTargetUnits);
								bRequireBattle = true;
							}
						}
						else
						{
							if (!m_listBuildings.IsNullOrEmpty())
							{
								bRequireBattle = true;


								//如以“部队逃避距离”不小于 “建筑攻击距离”计算
								if (IsTargetValid)
								{
									if ((TargetSeeking.AgentPosition - transform.position).sqrMagnitude < CurStalemateDistance.y * CurStalemateDistance.y)
									{
										bRequireBattle = false;
									}

								}

								if (!AttackIntervalConditionMatched)
								{
									bRequireBattle = false;
								}
							}
						}
                    }
                    catch 
                    {

                    }
					#endregion

					TroopUnit tantackBuildingSpecialMode = null;
					// Only a building that can be damaged and detected is chosen for the melee
					// special mode.
					if (bRequireBattle && !m_listBuildings.IsNullOrEmpty())
					{
						TroopUnitBuilding tuBuilding = m_listBuildings[0] as TroopUnitBuilding;

						if (null != tuBuilding && tuBuilding.bCanBeDamaged && tuBuilding.CanBeDetected)
						{
							tantackBuildingSpecialMode = tuBuilding;
						}
					}

					//攻击最近的建筑物或者木桩
					if (_nearestUnits.Count == 1 && null != TargetSeeking && (TargetSeeking.SupportSpecialAttackMode))
					{
						// When exactly one unit is nearby and it supports the special mode, it
						// takes priority over the building.
						tantackBuildingSpecialMode = TargetSeeking;
					}

					if (null != tantackBuildingSpecialMode)
					{
						// After a successful strike within 5 units (squared 25) the unit steps
						// back for 0.5 s at a random speed and up to 15 degrees off, then drops
						// its path and target.
						yield return StartCoroutine(CoBattleAttackSpecialMode(tantackBuildingSpecialMode));

						if (null != tantackBuildingSpecialMode && m_lastAttackSpecialModeSuccess)
						{
							if ((this.transform.position - tantackBuildingSpecialMode.transform.position).sqrMagnitude <= 25f)
							{
								yield return StartCoroutine(CoBattleStalemate(tantackBuildingSpecialMode, 0.5f, 0.5f, UnityEngine.Random.Range(StalemateSpeedVector2.x, StalemateSpeedVector2.y), UnityEngine.Random.Range(-15f, 15f)));
								TroopUnitReference.Agent.ResetPath();
								TargetSeeking = null;
							}
						}

						yield return null;

						// A special-mode pass skips the ranged logic below.
						continue;

					}


					if (!IsTargetValid)
					{
						// Without a target the unit drifts back to its formation slot and retries
						// after 0.1 s.
						Return2FormationPosIfNecessary(0.1f);
						yield return new WaitForSeconds(0.1f);
					}
					else
					{
						// The first engagement, and any formation-keeping troop, skip the retreat
						// step.
						if (firstTime || ShouldKeepFormation)
						{
							//稀释第一次战斗时的逃离时间
							firstTime = false;
						}
						else
						{
							TroopUnitReference.TroopUnitStatus = TroopUnit.TroopUnitStatusEnum.TARGET_LOCK;

							float distanceSafe = CurStalemateDistance.y;

							// An advanced lock-target command widens the edge tolerance from 0.5
							// to 20; the rect depth is the near stalemate distance plus 1, so 4
							// gives 5.
							float edgeOffset = ExecutingLockTargetAdvncedCommand() ? 20 : 0.5f;
                            //与攻击范围保持一致
                            if (TargetWithinRect(distanceSafe + 1, edgeOffset))
                            {
								// The flag is refreshed from the troop property, so a troop
								// without KEEP_FORMATION retreats when an enemy is inside the
								// rect.
								KeepFormationObsolete = TroopUnitReference.ParentTroop.ContainsProperty(Troop.KEEP_FORMATION);

								if (!KeepFormationObsolete)
								{
									yield return StartCoroutine(CoBattleStalemate(null, UnityEngine.Random.Range(CurStalemateDistance.x, CurStalemateDistance.y), UnityEngine.Random.Range(StalemateDuration.x, StalemateDuration.y), UnityEngine.Random.Range(StalemateSpeedVector2.x, StalemateSpeedVector2.y), UnityEngine.Random.Range(-15f, 15f)));
								}

							}

						}

						bool attackIntervalConditionMatched = false;

						// A local troop in passive mode also waits for its current command to
						// finish before shooting; every other case only needs the attack interval.
						if (IsLocalTroop)
						{
							// 是主力部队
							if (PositiveAttackMode)
							{

								// 总是主动攻击
								attackIntervalConditionMatched = AttackIntervalConditionMatched;
							}
							else
							{
								attackIntervalConditionMatched =
									AttackIntervalConditionMatched && TroopUnitReference.TroopCommandFinished;
							}
						}
						else
						{
							attackIntervalConditionMatched = AttackIntervalConditionMatched;
						}


						if (TargetWithinRadar())
						{
							if (attackIntervalConditionMatched)
							{
								// The agent is halted and the velocity parameter zeroed so the
								// archer shoots standing still, and moves again afterwards.
								_anim.SetFloat("Velocity", 0);
								TroopUnitReference.AgentIsStopped = true;

								yield return StartCoroutine(CoBattleAttack());
								TroopUnitReference.AgentIsStopped = false;
							}
							else
							{
								yield return null;
							}
						}
						else
						{
							// A valid target outside the radar triggers a retreat with random
							// distance, speed and angle instead of a shot.
							yield return StartCoroutine(CoBattleStalemate(null, UnityEngine.Random.Range(CurStalemateDistance.x, CurStalemateDistance.y), UnityEngine.Random.Range(StalemateDuration.y, StalemateDuration.y), UnityEngine.Random.Range(StalemateSpeedVector2.x, StalemateSpeedVector2.y), UnityEngine.Random.Range(-15f, 15f)));
						}

						// Detection runs again after each action; a lost target sends the unit to
						// the troop's destination.
						DetectTargets();
						if (!IsTargetValid)
						{
							//目前的目标丢失，回到队伍
							TroopUnitReference.SetDestination(TroopUnitReference.ParentTroop.Destination, true);
						}

						tantackBuildingSpecialMode = null;
					}
				}
			}
		}

		public override IEnumerator StartPossess()
		{
			// Possession starts with IK cleared so the arm does not stay in an AI draw pose.
			_aae.IKPercent = 0;
			return base.StartPossess();
		}

		public override IEnumerator PossessAttack()
        {
            // Possessed kick; it is refused while the attack cooldown is running or a kick is
            // already in progress.
            if (!CurrentBaseT<PossessController>.current.CheckPossessAttackCoolDown((int)PossessPlayerBattle.PossessAttactType.Attack))
            {
                yield break;
            }

            //避免在瞄准状态下突然发射近战攻击动作
            if (aim_status == TroopUnitBattleBase.AimingStatus.Kick)
            {
                yield break;
            }
            else
            {
                //开火中止瞄准
                if (aim_status != TroopUnitBattleBase.AimingStatus.None)
                {
                    // Firing the kick cancels any aim: StopCoroutine by name ends StartAiming runs
                    // started by that name, and the draw is reset.
                    StopCoroutine("StartAiming");
                    _aae.IKPercent = 0;
                    _animator.SetSpeed(1);
                    _animator.ResetTrigger("Attack");
                }
            }

            // IsAttack stays true for the whole kick.
            CurrentBaseT<PossessController>.current.IsAttack = true;

            TroopUnitReference.TroopUnitStatus = TroopUnit.TroopUnitStatusEnum.TARGET_ATTACK;
            TroopUnitReference.AgentResetPath();

            _animator.ResetTrigger("Idle");
            _animator.SetTrigger("Attack");
            _animator.SetInteger("AttackIndex", 3);
            (TroopUnitReference as TroopUnitArcher).PunArcherPossessAttack_OthersJustPlayAnimation(MeeleWeaponDetection.WeaponDetectionDelay + 0.5f);

            // The Kick status blocks another kick and a new StartAiming, which needs None, until
            // the end of this coroutine.
            aim_status = TroopUnitBattleBase.AimingStatus.Kick;
            // Other clients play the kick for the detection delay plus 0.5 s; here the hit box is
            // checked once after the delay.
            yield return new WaitForSeconds(MeeleWeaponDetection.WeaponDetectionDelay);
            TroopUnit tu = MeeleWeaponDetection.CheckAttackBox();

            if (null != tu && tu.IsUnitAlive)
            {
                // A landed kick deals default damage with no damage type, tints the target white
                // and sends it UNDERATTACK.
                tu.TakeDamage(TroopUnitReference.DefaultDamage, TroopUnitReference.transform, DamageTypeEnum.NONE);
                if (tu.TroopUnitColor != null)
                {
                    tu.TroopUnitColor.Tint2White(PossessController.PossessAttackColorTintDuration);
                }

                BattleUtility.BattleMsg(tu.gameObject, "UNDERATTACK", TroopUnitReference, null);

                //单位死亡或者受击
                if (tu.IsUnitAlive)
                {
                    CurrentBaseT<UI_BattleUI_CrosshairController>
                            .current.HitDamageFeedBack();
                }
                else
                {
                    CurrentBaseT<UI_BattleUI_CrosshairController>
                            .current.KillDamageFeedBack();
                }

                PossessCameraEffect.ImpulseDirection impulse_direction =
                        PossessCameraEffect.ImpulseDirection.Backward;

                // A backward impulse and forward noise on the possession camera follow a landed
                // kick.
                CurrentBaseT<PossessCameraEffect>
                        .current.SetImpulse(0.5f, 1f);

                CurrentBaseT<PossessCameraEffect>
                        .current.Impulse(CurrentBaseT<PossessCameraEffect>.current.Impulse_MeeleAttack, impulse_direction);

                CurrentBaseT<PossessCameraEffect>
                        .current.SetNoise(0.35f, 0.5f);

                CurrentBaseT<PossessCameraEffect>
                        .current.Noise(CurrentBaseT<PossessCameraEffect>.current.Noise_MeeleAttack, PossessCameraEffect.ImpulseDirection.Forward);
            }
            TroopUnitReference.UnitSound.PlaySound(SEMelee);

            // After 0.5 s the unit returns to idle and the aim status and attack flag are cleared.
            yield return new WaitForSeconds(0.5f);
            _animator.SetTrigger("Idle");

            aim_status = TroopUnitBattleBase.AimingStatus.None;
            CurrentBaseT<PossessController>.current.IsAttack = false;
        }

		/// <summary>
		/// 修正单位IK所在的位置
		/// </summary>
		public void SetIKPosition()
		{
			// Only a possessed unit has its hand moved here.
			if (!TroopUnitReference.IsPossess)
				return;

			Vector3 firePos = FirePos.position;

			// The aim direction takes the unit's horizontal facing and the camera's vertical tilt,
			// so looking up raises the bow.
			Vector3 finalDirection = new Vector3(TroopUnitReference.transform.forward.x,
				CurrentBaseT<CameraController>.current.Cam.transform.forward.y,
				TroopUnitReference.transform.forward.z);

            // The hand is placed one unit from FirePos along the launch direction for the
            // detector's maximum range.
            Vector3 velocity = ProjectileUtility.ProjectileVelocity_Range_Parabola(
				CurrentBaseT<PossessController>.current.PossessUnitDetect.DetectRange.y, finalDirection);

            _aae.IKLeftHand.transform.position = firePos + velocity.normalized;
        }

		public override string CanNotAimReason()
		{
			if (TroopUnitReference.IsInKnockDownStatus || TroopUnitReference.IsInKnockBackStatus || TroopUnitReference.Chaos)
			{
				return "";
			}

			return "";
		}

		/// <summary>
		/// Aiming is refused during knock-down, knock-back or chaos; without a unit reference it is
		/// allowed.
		/// </summary>
		public override bool CanAiming()
		{
			if (null != TroopUnitReference)
			{
				if (TroopUnitReference.IsInKnockDownStatus || TroopUnitReference.IsInKnockBackStatus || TroopUnitReference.Chaos)
				{
					return false;
				}
			}
			return true;
		}

		public override IEnumerator StartAiming()
		{
			// Starts a possessed draw only from the None status and when the aim cooldown has
			// expired.
			if (aim_status != TroopUnitBattleBase.AimingStatus.None || !CurrentBaseT<PossessController>.current.CheckPossessAttackCoolDown((int)PossessPlayerBattle.PossessAttactType.Aim))
			{
				yield break;
			}
			// The event component is reset before new handlers are attached.
			steady_attack_event.RestAnimationSetting();
			// The attack-trigger handler restarts StartAiming by name, which is how a held aim
			// chains into the next draw after a shot.
			steady_attack_event.OnAttackTrigger += () =>
			{
				steady_attack_event.DebugText("Attack Animation Start!");
				StopCoroutine("StopAiming");
				StartCoroutine("StartAiming");
			};
			TroopUnitReference.UnitSound.PlaySound(SEDraw);
			// Aim status advances Enter, PreAim, Steady, Shooting and back to None; each handler
			// checks for the previous status and then replaces itself with a no-op so it runs once
			// per draw.
			steady_attack_event.OnPreAttack += () =>
			{
				//判定action： 必须当前为Enter状态再允许脱离当前等待状态
				if (aim_status != TroopUnitBattleBase.AimingStatus.Enter)
					return;
				steady_attack_event.OnPreAttack = () => { };
				aim_status = TroopUnitBattleBase.AimingStatus.PreAim;
				// Walking speed is scaled while drawing, so an agent speed of 3 with a fix of 0.5
				// moves at 1.5.
				Agent.speed = TroopUnitReference.AgentSpeed.Value * steady_attack_event.PreAttackAgentSpeedFix;
			};

			steady_attack_event.OnSteady += () =>
			{
				if (aim_status != TroopUnitBattleBase.AimingStatus.PreAim)
					return;
				steady_attack_event.OnSteady = () => { };
				aim_status = TroopUnitBattleBase.AimingStatus.Steady;
				Agent.speed = TroopUnitReference.AgentSpeed.Value * steady_attack_event.SteadyAgentSpeedFix;
				if (CurrentBaseT<PossessController>.current.IsAiming)
				{
					// Animator speed 0 holds the full draw while the aim button is still held.
					_animator.SetSpeed(0);
				}

				CurrentBaseT<UI_BattleUI_CrosshairController>
						.current.StartCrosshairTransit(0, Color.white, 0, 0, 0);
				CurrentBaseT<UI_BattleUI_CrosshairController>
						.current.StartCrosshairTransit(1, Color.white, 8, 0.02f, 0.4f);

				// With auto fire on, the shot is requested as soon as the draw is steady.
				if (PossessBehaviour.AutoFire)
				{
					CurrentBaseT<PossessController>.current.Attack();
				}
			};

			// After a shot, a still-held aim with the cooldown ready resets to None and fires the
			// attack trigger for another round; otherwise the event component is reset.
			steady_attack_event.OnAfterAttack += () =>
			{
				if (aim_status != TroopUnitBattleBase.AimingStatus.Shooting)
					return;
				steady_attack_event.OnAfterAttack = () => { };
				if (CurrentBaseT<PossessController>.current.IsAiming && (CurrentBaseT<PossessController>.current.CheckPossessAttackCoolDown((int)PossessPlayerBattle.PossessAttactType.Aim)))
				{
					steady_attack_event.DebugText("Prepare for another round");
					aim_status = TroopUnitBattleBase.AimingStatus.None;
					steady_attack_event.AttackTrigger();
				}
				else
				{
					steady_attack_event.DebugText("No need to continue attack");
					aim_status = TroopUnitBattleBase.AimingStatus.None;
					steady_attack_event.RestAnimationSetting();
				}
			};

			_animator.ResetTrigger("Idle");
			_animator.SetTrigger("Attack");
			_animator.SetInteger("AttackIndex", 1);
			_animator.SetSpeed(1);
			(TroopUnitReference as TroopUnitArcher).PunArcherPossess_Aim_OthersJustPlayAnimation();

			// Enter lets the pre-attack handler move to PreAim when its animation event arrives.
			aim_status = TroopUnitBattleBase.AimingStatus.Enter;

			// The crosshair first jumps to its current offset in transparent red, then fades to
			// solid red over the focus delay.
			CurrentBaseT<UI_BattleUI_CrosshairController>
					.current.StartCrosshairTransit(CurrentBaseT<UI_BattleUI_CrosshairController>.current.CrosshairOffsetPercent, new Color(1, 0, 0, 0), 0, 0, 0);
			CurrentBaseT<UI_BattleUI_CrosshairController>
					.current.StartCrosshairTransit(0, Color.red, cross_hair_focus_delay, 0, 0);

			// Runs every frame while the aim input is held, keeping the hand, camera tracking and
			// zoom camera in step.
			while (true)
			{
				if (!CurrentBaseT<PossessController>.current.IsAiming)
					break;

				SetIKPosition();

				if (_aae.IKPercent < 1)
				{
					// IK ramps up by frame time, so it reaches full after about one second of
					// aiming.
					_aae.IKPercent = Mathf.Clamp01(_aae.IKPercent + Time.deltaTime);
				}

				CurrentBaseT<PossessController>.current.SyncTrackingAngle(angle_per_second: 3600);
				CurrentBaseT<PossessController>.current.Possess3rdPersonCameraZoom.enabled = true;
				CurrentBaseT<PossessController>.current.Update3rdPersonZoomCameraBaseOnAngle();

				yield return null;
			}

			steady_attack_event.DebugText("StartAiming Coroutine Stop");
		}

		public override IEnumerator StopAiming()
		{
			// Setting None first keeps any later event handler from advancing the aim.
			aim_status = TroopUnitBattleBase.AimingStatus.None;
			TroopUnitBattle_Archer battle = this;

            StopCoroutine("StartAiming");

            yield return null;

			// After the yield the component may have been destroyed; Unity's overloaded equality
			// makes a destroyed object compare equal to null.
			if (null==battle) yield break;

            CurrentBaseT<PossessController>.current.Possess3rdPersonCameraZoom.enabled = false;
            steady_attack_event.RestAnimationSetting();
            (TroopUnitReference as TroopUnitArcher).PunArcherPossess_StopAim_OthersJustPlayAnimation();
			_aae.IKPercent = 0;

			if (null != TroopUnitReference && TroopUnitReference.IsUnitAlive)
			{
                // Idle is triggered only for a living unit that is either no longer possessed or
                // still allowed to aim.
                if (!TroopUnitReference.IsPossess || CurrentBaseT<PossessController>.current.CanAiming())
                {
                    _animator.SetTrigger("Idle");
                }
            }

			_animator.ResetTrigger("Attack");

			// Walking speed returns to the unit's normal value after the draw scaling.
			Agent.speed = TroopUnitReference.AgentSpeed.Value;

			yield return null;

			if (null == battle) yield break;

            CurrentBaseT<UI_BattleUI_CrosshairController>
                .current.StartCrosshairTransit(1, new Color(0, 0, 0, 0), 0.3f, 0, 0);
            _animator.SetSpeed(1);
        }

        public override IEnumerator PossessAimingAttack()
        {
            // A possessed aimed shot fires only from the Steady status.
            if (aim_status != TroopUnitBattleBase.AimingStatus.Steady)
            {
                yield break;
            }

            // A 0.2 s aim cooldown is started at once so the next draw cannot begin immediately.
            CurrentBaseT<PossessController>.current.StartPossessAttackCoolDown((int)PossessPlayerBattle.PossessAttactType.Aim, 0.2f);

            StopCoroutine("StartAiming");
            TroopUnitReference.Agent.isStopped = true;
            aim_status = TroopUnitBattleBase.AimingStatus.Shooting;

            TroopUnitReference.TroopUnitStatus = TroopUnit.TroopUnitStatusEnum.TARGET_ATTACK;
            // The crosshair's current spread is stored; it scales the random aim offset below.
            CurrentBaseT<UI_BattleUI_CrosshairController>.current.RecordOffsetPercent =
                    CurrentBaseT<UI_BattleUI_CrosshairController>.current.CrosshairOffsetPercent;

            float firing_range = CurrentBaseT<PossessController>.current.PossessUnitDetect.DetectRange.y *
                    PossessRangeMultiply;

            (TroopUnitReference as TroopUnitArcher).PunArcherPossess_AimAttack_OthersJustPlayAnimation();

            _animator.SetSpeed(1);
            CurrentBaseT<UI_BattleUI_CrosshairController>
                .current.StartCrosshairTransit(1, new Color(0, 0, 0, 0), 0.3f, 0, 0); yield return null;

            // One random value in [-0.5, 0.5] times the stored spread moves all three axes
            // equally, so 0.3 with a spread of 0.4 adds (0.12, 0.12, 0.12).
            float recordOffsetPercent = UnityEngine.Random.Range(-0.5f, 0.5f);
			Vector3 recordOffsetVector3 = Vector3.one * recordOffsetPercent * CurrentBaseT<UI_BattleUI_CrosshairController>.current.RecordOffsetPercent;
			Vector3 velocity_direction;

			// In the zoomed camera the aim comes from the crosshair's transform; otherwise it
			// comes from the camera's forward.
			if (CurrentBaseT<PossessController>.current.Possess3rdPersonCameraZoom.enabled)
            {
				float v = ProjectileUtility.ProjectileSpeed_Range_Parabola(firing_range);

				Vector3 cross_hair_fix_final;
				Vector2 cam_angle = CurrentBaseT<PossessController>.current.GetCameraAngle();

				// A positive pitch blends the two offsets; at half the camera's top pitch the
				// defaults give (0, 1.65, 0).
				if (cam_angle.x > 0)
				{
					cross_hair_fix_final = Vector3.Lerp(cross_hair_fix_zoom
							, cross_hair_fix_zoom_topview
							, cam_angle.x / CurrentBaseT<PossessController>.current.YCameraRange.y);
				}
				else
				{
					cross_hair_fix_final = cross_hair_fix_zoom;
				}

				// The offset is scaled by gravity over launch speed, converted to a world point
				// through the crosshair transform, and the shot is aimed from FirePos to that
				// point.
				velocity_direction = CurrentBaseT<PossessController>.current.AimCrosshair.transform
						.TransformPoint(cross_hair_fix_final * Physics.gravity.magnitude / v) - FirePos.position + recordOffsetVector3;

				CreateArrow_MaxRange(velocity_direction, firing_range, PrefabArrow, MaxDistribution, firepos_offset: cross_hair_firepos_fix);
                TroopUnitReference.UnitSound.PlaySound(SERelease);
				CurrentBaseT<PossessCameraEffect>
						.current.Impulse(CurrentBaseT<PossessCameraEffect>.current.Impulse_ArrowShooting, PossessCameraEffect.ImpulseDirection.Forward);
			}
			else
			{
				// Non-zoomed shots start from the camera's forward and add the random spread and a
				// gravity-scaled lift.
				Vector3 _direction = CurrentBaseT<CameraController>.current.Cam.transform.forward;

				Vector3 _v = ProjectileUtility.ProjectileVelocity_Range_Parabola(firing_range, _direction);

				velocity_direction = _direction + recordOffsetVector3 + cross_hair_fix * Physics.gravity.magnitude / _v.magnitude;
				CreateArrow_MaxRange(velocity_direction, firing_range, PrefabArrow, MaxDistribution);
                TroopUnitReference.UnitSound.PlaySound(SERelease);
				CurrentBaseT<PossessCameraEffect>
						.current.Impulse(CurrentBaseT<PossessCameraEffect>.current.Impulse_ArrowShooting, PossessCameraEffect.ImpulseDirection.Forward);
			}

			// The agent may move again after the shot, at normal speed.
			TroopUnitReference.Agent.isStopped = false;

			Agent.speed = TroopUnitReference.AgentSpeed.Value;

			yield return null;
		}

		public override IEnumerator ExitPossess()
		{
			StopCoroutine(StartAiming());
			// StopAiming runs as its own coroutine while the base class handles leaving
			// possession.
			StartCoroutine(StopAiming());
			return base.ExitPossess();
		}

		/// <summary>
		/// Reset run by StartBattle: a local troop cancels pending shot and IK eases, waits out a
		/// knock-down, unstops the agent and restarts battle; a non-local troop first waits until
		/// its agent is no longer stopped.
		/// </summary>
		IEnumerator CoResetBattleCoroutine()
		{
			if (IsLocalTroop)
			{
				if (null != _lastCreateArrowEase)
				{
					_lastCreateArrowEase.Cancel();
				}

				if (null != _lastIKEase)
				{
					_lastIKEase.Cancel();

					_aae.CancelIKEase();
					// The IK helper's own ease is cancelled too, so the arm does not keep moving
					// after the reset.
					_aae.IKPercent = 0;
				}

				while (TroopUnitReference.IsKnockDownStatus)
				{
					yield return null;
				}

				TroopUnitReference.AgentIsStopped = false;

				// Battle restarts only after the agent is free to move again.
				base.StartBattle();

				_anim.SetTrigger("Idle");

				yield return null;
			}
			else
			{
				while (TroopUnitReference.AgentIsStopped)
				{
					yield return null;
				}
				base.StartBattle();
				_lastCoResetBattleCoroutine = null;
			}

			_lastCoResetBattleCoroutine = null;
		}

		/// <summary>
		/// Returns true only in positive attack mode when the destination is horizontally within
		/// radar radius of the troop.
		/// </summary>
		public override bool ShouldOnlyUpdateCommand(Vector3 destination)
		{
			if (PositiveAttackMode)
			{
				if (GameUtility.HorizonOffset(TroopUnitReference.ParentTroop.transform.position, destination).magnitude < DetectMgr.RadarRadius)
				{
					return true;
				}
			}

			return false;
		}

        Coroutine _lastCoResetBattleCoroutine;
		/// <summary>
		/// Restarts battle: an inactive object is left alone, a local troop stops every coroutine
		/// on this component (including a shot or retreat in progress), and other troops stop only
		/// the previous reset.
		/// </summary>
		public override void StartBattle()
		{
            if (!gameObject.activeInHierarchy)
            {
				return;
            }
			if (IsLocalTroop)
			{
				StopAllCoroutines();
			}
			else
			{
				if (null != _lastCoResetBattleCoroutine)
				{
					StopCoroutine(_lastCoResetBattleCoroutine);
				}
			}

			// The handle is kept so the next StartBattle on a non-local troop can stop this reset.
			_lastCoResetBattleCoroutine = StartCoroutine(CoResetBattleCoroutine());
		}

		protected override void OnUnitDeath(Vector3 velocity)
		{

		}

		/// <summary>
		/// A local troop in passive mode drops to NONE status and restarts battle whenever it is
		/// given navigation.
		/// </summary>
		protected override void OnUnitNavigation()
		{
			if (IsLocalTroop)
			{
				if (!PositiveAttackMode)
				{
					SetUnitStatus(TroopUnit.TroopUnitStatusEnum.NONE);
					StartBattle();
				}
			}
		}

        protected override void OnUnitHit()
        {
        }

		/// <summary>
		/// Re-detects and returns false when a target is inside the rect just short of the near
		/// stalemate distance, with a 0.5 edge tolerance, and true otherwise.
		/// </summary>
		private bool bld()
		{
			DetectTargets();
			if (TargetWithinRect(CurStalemateDistance.y - 0.1f, 0.5f))
			{
				return false;
			}
			return true;
		}
    }
}
