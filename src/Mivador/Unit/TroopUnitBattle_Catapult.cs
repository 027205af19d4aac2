/*
 * Drives a catapult's attack cycle. Fire orders from the artillery object's OnFire event become
 * queued FireRequests, each with a text label and a ground marker. Update turns the unit toward
 * the queued target and then starts CoFireAndDequeue, which runs CoAttack to play the attack
 * animation, spawn a scattered projectile, dequeue the request and reload. CoBattle and
 * CoBattleAttack decide when a forced or automatic shot is issued, and the shared state field
 * keeps these paths from overlapping. InitArtillery runs in OnAwake before AfterInit's Reload,
 * because CurAmmo reads from the Artillery object it creates.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Photon.Pun;
using LORVIRA;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;
using Object = UnityEngine.Object;

namespace Mivador.Unit
{
	using Ammo = LORVIRA.Ammo;
	public class TroopUnitBattle_Catapult : TroopUnitBattleArtillery, IUnitForceAttackTarget, IUnitAttackRange, IUnitAttack, IAutoFireToggle, IAmmo
	{
		[Header("仅在有弹药的情况下才能射击")]
		public bool OnlyFireWhenHasAmmo;

		[Header("炮弹预制体")]
		public GameObject PrefabArrow;

		[Header("假炮弹预制体")]
		public GameObject FakePrefabArrow;

		public bool DestroyFake;

		[SerializeField]
		private AmmoConfig[] ammoConfigurations;

		/// <summary>
		/// Holds the fake round shown at FirePos while loaded. A non-forced Reload does nothing
		/// while this is set, so it must be cleared after each shot.
		/// </summary>
		private GameObject _lastFakeProjectile;

		/// <summary>
		/// Moves Idle to Aim in Update, to Fire and Reload inside CoAttack, and back to Idle after
		/// reloading or on a RESET message. The artillery's ReadyToFire check reads it.
		/// </summary>
		private State state;

		private bool firing;

		private bool rotating;

		[Header("射程")]
		public Vector2 ShootRange = new Vector2(8f, 12f);

		[Header("散布范围")]
		public Vector2 ShootDistribution = new Vector2(2.5f, 7.5f) / 2f;

		[Header("抛射物速度")]
		public float ProjectileSpeed = 12f;

		[Header("抛射物风阻(抛射物逐渐减速)")]
		public float Windage = 1.5f;

		[Header("抛射物发射位置")]
		public Transform FirePos;

		[field: SerializeField]
		public float ReloadDuration { get; set; } = 5f;

		[Header("逃离持续时间")]
		public Vector2 StalemateDuration = new Vector2(2f, 3f);

		/// <summary>
		/// With a limit of 1, a new order made while one is pending only moves the pending target.
		/// </summary>
		private const int MaxFireQueue = 1;

		private readonly Queue<FireRequest> fireQueue = new Queue<FireRequest>();

		[SerializeField]
		private Text fireRequestPrefab;

		[SerializeField]
		private GameObject fireTargetPrefab;

		/// <summary>
		/// Set to AttackInterval after each shot. Only the controlling view counts it down in
		/// Update, and CoBattle waits on it.
		/// </summary>
		protected float cool_down_timer;

		private Coroutine fireRoutine;

		[SerializeField]
		private float angle_check = 0.999f;

		public bool ForceAttack { get; set; }

		public Vector3 TargetPos { get; set; }

		private Mivador.AnimationEvent.CatapultAnimationEvent _cae;

		public int UnitAttack => (int)TroopUnitReference.DefaultDamage;

		public Vector2 UnitAttack_Range => ShootRange;

		public Vector2 UnitAttack_Distribution => ShootDistribution;

		protected GameObject _TargetPosIndicator;

		public float UnitAttack_ProjectileSpeed => ProjectileSpeed;

		public Vector3 UnitAttack_ShootInformation(Vector3 tgtPosition, Vector3 attackPosition, out Vector3 shootPosition)
		{
			// Takes FirePos's offset from the agent, removes the agent's current rotation and
			// reapplies a rotation facing the target from attackPosition. The result predicts
			// where the muzzle will be once the unit has turned.
			Vector3 muzzleOffset = Quaternion.LookRotation(tgtPosition - attackPosition, Vector3.up) * Quaternion.Inverse(Agent.transform.rotation) * (FirePos.position - Agent.transform.position);
			shootPosition = attackPosition + muzzleOffset;
			// tan(50°) ≈ 1.19 is passed as the launch slope. The returned x is used as horizontal
			// speed and y as vertical speed.
			Vector2 speed = ProjectileUtility.ProjectileSpeedV(ProjectileSpeed, Windage, shootPosition, tgtPosition, Mathf.Tan(50f * ((float)System.Math.PI / 180f)));
			Vector3 direction = GameUtility.HorizonOffset(tgtPosition, shootPosition).normalized;
			return new Vector3(direction.x * speed.x, speed.y, direction.z * speed.x);
		}

		public float UnitAttack_Windage => Windage;

		public bool IsAutoFire { get; set; }

		public void ToggleAutoFire(bool target_status)
		{
			IsAutoFire = target_status;
		}

		public void SyncAutoFireStatus()
		{
			bool isAutoFire = false;
			if (TroopUnitReference != null && TroopUnitReference.ParentTroop != null)
			{
				// The first ability whose ID contains the toggle name decides the status. With no
				// troop, or no matching ability, auto-fire ends up false.
				for (int i = 0; i < TroopUnitReference.ParentTroop.CurrentListAbility.Count; i++)
				{
					if (TroopUnitReference.ParentTroop.CurrentListAbility[i].AbilityID.Contains("Ability_AutoFireToggle"))
					{
						isAutoFire = (TroopUnitReference.ParentTroop.CurrentListAbility[i] as TroopAbilityAutoFireToggle).TroopAutoFireStatus;
						break;
					}
				}
			}
			IsAutoFire = isAutoFire;
		}

		public float UnitAttack_CalDistribution(Vector3 target_pos)
		{
			// Measures from the unit's transform, while CreateProjectile measures from FirePos, so
			// the two results can differ slightly.
			float magnitude = GameUtility.HorizonOffset(transform.position, target_pos).magnitude;
			if (ShootRange.y - ShootRange.x > 0f)
			{
				// Example with range (8, 12) and distribution (1.25, 3.75): a distance of 10 gives
				// t = 0.5 and a radius of 2.5. Distances under 8 clamp to 1.25 and over 12 to
				// 3.75. A zero-width range returns 0.
				float t = Mathf.Clamp01((magnitude - ShootRange.x) / (ShootRange.y - ShootRange.x));
				return ShootDistribution.x + (ShootDistribution.y - ShootDistribution.x) * t;
			}
			return 0f;
		}

		public GameObject TargetPosIndicator
		{
			get
			{
				return _TargetPosIndicator;
			}
			set
			{
				// Replacing the indicator destroys the previous one, so callers don't destroy it
				// themselves.
				if (_TargetPosIndicator != null)
				{
					Object.Destroy(_TargetPosIndicator);
				}
				_TargetPosIndicator = value;
			}
		}

		private void OnDrawGizmosSelected()
		{
			if (IsTargetValid)
			{
				Debug.DrawLine(TroopUnitReference.gameObject.transform.position, TargetSeeking.gameObject.transform.position);
			}
		}

		protected override void OnAwake()
		{
			base.OnAwake();
			InitArtillery();
			// When target validity flips to false, it rescans within shooting range. If still
			// nothing is found, the unit rejoins its troop's formation destination.
			_targetSeekingValidChanged.OnValueChanged += delegate(bool a, bool b)
			{
				if (!b)
				{
					DetectTargets(ShootRange.x, ShootRange.y);
					if (!IsTargetValid)
					{
						TroopUnitReference.ParentTroop.UpdateTroopFormation();
						TroopUnitReference.SetDestination(TroopUnitReference.ParentTroop.Destination, true, true, false);
					}
				}
			};
			if (TroopUnitReference is TroopUnitCatapult troopUnitCatapult)
			{
				troopUnitCatapult.Battle_Catapult = this;
			}
		}

		protected override void Update()
		{
			base.Update();
			// Only the instance in charge of this view runs the firing logic. Other views don't
			// tick the cool-down either.
			if (!IsInit() || !TroopUnitReference.InChargeOfThisView)
			{
				return;
			}
			if (cool_down_timer > 0f)
			{
				cool_down_timer -= Time.deltaTime;
			}
			// Without operators, any pending orders are disposed and the catapult does nothing
			// this frame.
			if (!TroopUnitReference.ParentTroop.HasOperators)
			{
				if (fireQueue.Count > 0)
				{
					ClearFireQueue();
				}
				return;
			}
			if (fireQueue.Count > 0)
			{
				// A new order spends one frame moving Idle to Aim. While in Fire it waits. In Aim
				// or Reload it keeps turning toward the target.
				if (state == State.Idle)
				{
					state = State.Aim;
					return;
				}
				if (state == State.Fire)
				{
					return;
				}
				FireRequest fireRequest = fireQueue.Peek();
				BattleUtility.FaceTarget(TroopUnitReference.gameObject, fireRequest.Target, face_target_angular_speed);
				if (!rotating)
				{
					rotating = true;
					AudioMgr.CriPlay3DSound(base.gameObject, "Unit_TSC", "Unit_TSC_Move_Start_P3");
				}
				Vector3 toTarget = GameUtility.HorizonOffset(fireRequest.Target, base.transform.position).normalized;
				Vector3 lhs = GameUtility.HorizonOffset(base.transform.forward, Vector3.zero).normalized;
				// A dot product above 0.95 means within about 18 degrees. StartCoroutine runs
				// CoAttack up to its first yield at once, setting state to Fire, so the next frame
				// won't start a second coroutine.
				if (Vector3.Dot(toTarget, lhs) > 0.95f)
				{
					rotating = false;
					AudioMgr.CriPlay3DSound(base.gameObject, "Unit_TSC", "Unit_TSC_Move_End_P3");
					if (state != State.Reload)
					{
						fireRoutine = StartCoroutine(CoFireAndDequeue(fireRequest));
					}
				}
			}
			else if (ForceAttack)
			{
				float sqrMagnitude = GameUtility.HorizonOffset(TroopUnitReference.AgentPosition, TargetPos).sqrMagnitude;
				// Only inside the ring between minimum and maximum range does it stop pathing and
				// face the indicator. Turning off updateRotation keeps the agent from overriding
				// the facing.
				if (sqrMagnitude <= ShootRange.y * ShootRange.y && sqrMagnitude >= ShootRange.x * ShootRange.x)
				{
					if (TroopUnitReference != null)
					{
						TroopUnitReference.AgentResetPath();
					}
					BattleUtility.FaceTarget(TroopUnitReference.gameObject, TargetPosIndicator, face_target_angular_speed);
					Agent.updateRotation = false;
				}
			}
			else if (IsAutoFire)
			{
				if (TroopUnitReference.TroopUnitStatus == TroopUnit.TroopUnitStatusEnum.TARGET_LOCK && TargetSeeking != null)
				{
					BattleUtility.FaceTarget(TroopUnitReference.gameObject, TargetSeeking.gameObject, face_target_angular_speed);
					Agent.updateRotation = false;
				}
				if (!Agent.hasPath && !IsTargetValid && !IsTargetValid)
				{
					LookAtTroopOrTroopNearestTarget(face_target_angular_speed);
				}
			}
		}

		protected override void OnDestroy()
		{
			base.OnDestroy();
			// Destroys the labels and markers of any orders still queued.
			if (fireQueue.Count > 0)
			{
				foreach (FireRequest item in fireQueue)
				{
					item.Dispose();
				}
			}
			if (TargetPosIndicator != null)
			{
				Object.Destroy(TargetPosIndicator);
			}
		}

		protected override void AfterInit()
		{
			_cae = TroopUnitReference.GetComponent<Mivador.AnimationEvent.CatapultAnimationEvent>();
			SyncAutoFireStatus();
			// Spawns the fake round for the starting ammo.
			Reload();
		}

		private Ammo CurAmmo => Artillery.Ammos.ElementAt(Artillery.AmmoIndex);

		public void HandleFireRequest(Vector3 pos)
		{
			// At the limit, the last queued request is retargeted instead of adding a new one.
			if (fireQueue.Count >= MaxFireQueue)
			{
				fireQueue.Last().SetPosition(pos);
				return;
			}
			Text requestText = Object.Instantiate(fireRequestPrefab, CurrentBaseT<WorldCanvasCurrent>.current.transform);
			GameObject attackPoint = Object.Instantiate(fireTargetPrefab);
			FireRequest fireRequest = new FireRequest
			{
				Ammo = CurAmmo,
				UI = requestText,
				AttackPoint = attackPoint
			};
			fireRequest.SetPosition(pos);
			fireRequest.UpdateIndex(fireQueue.Count + 1);
			fireQueue.Enqueue(fireRequest);
		}

		public void ChangeAmmo(int idx)
		{
			if (Artillery != null)
			{
				Artillery.AmmoIndex = idx;
				// The shown round is swapped only when nothing is queued, so a pending shot keeps
				// its loaded visual.
				if (fireQueue.Count == 0)
				{
					Reload(forceReload: true);
				}
			}
		}

		private void InitArtillery()
		{
			float reloadSpeed = 0.3f;
			BaseArtillery baseArtillery = new BaseArtillery(cmdIcon, reloadSpeed);
			// Orders from the artillery object feed the local queue. Ammo changes go through the
			// unit's PunChangeAmmo call rather than being applied here.
			baseArtillery.OnFire += delegate(Vector3 pos)
			{
				HandleFireRequest(pos);
			};
			baseArtillery.OnChangeAmmo += delegate(int ammoIdx)
			{
				unit.PunChangeAmmo(ammoIdx);
			};
			for (int i = 0; i < ammoConfigurations.Length; i++)
			{
				AmmoConfig ammoConfig = ammoConfigurations[i];
				if (ammoConfig.Prefab.TryGetComponent<Mivador.Weapon.IWeaponDamage>(out var component))
				{
					Ammo ammo = new Ammo
					{
						Icon = component.Icon,
						Count = ammoConfig.Count,
						Damage = ammoConfig.Damage,
						Prefab = ammoConfig.Prefab,
						FakePrefab = ammoConfig.Fake,
						DamageRadius = ammoConfig.DamageRadius
					};
					baseArtillery.AddAmmo(ammo);
				}
			}
			Artillery = baseArtillery;
			if (ammoConfigurations.Length != 0)
			{
				baseArtillery.ChangeAmmo(0);
			}
			// The artillery reports ready whenever no shot is in its Fire phase.
			baseArtillery.ReadyToFire = () => state != State.Fire;
		}

		public void SetAmmo(int index)
		{
			Ammo ammo = Artillery.Ammos.ElementAt(index);
			if (ammo != null)
			{
				PrefabArrow = ammo.Prefab;
				FakePrefabArrow = ammo.FakePrefab;
			}
		}

		private float face_target_angular_speed
		{
			get
			{
				// Turns at three times the agent's angular speed, for example 120 becoming 360. It
				// falls back to 540 when there is no agent.
				if (!(Agent != null))
				{
					return 540f;
				}
				return Agent.angularSpeed * 3f;
			}
		}

		protected override void OnBattleMsg(string msg, object w, object l)
		{
			if (msg.Equals("RESET"))
			{
				state = State.Idle;
			}
		}

		//
		// 摘要:
		//     生成抛射物
		//
		// 参数:
		//   posTarget:
		//     发射目标
		private void CreateProjectile(Vector3 posTarget, FireRequest request)
		{
			Vector3 position = FirePos.position;
			float magnitude = GameUtility.HorizonOffset(position, posTarget).magnitude;
			Vector3 aimPos = posTarget;
			// The scatter radius comes from distance exactly as in UnitAttack_CalDistribution. It
			// is applied in a random horizontal direction from a normalized random point in a
			// square.
			if (ShootRange.y - ShootRange.x > 0f)
			{
				float t = Mathf.Clamp01((magnitude - ShootRange.x) / (ShootRange.y - ShootRange.x));
				float r = ShootDistribution.x + (ShootDistribution.y - ShootDistribution.x) * t;
				float dirX = UnityEngine.Random.Range(-1f, 1f);
				float dirZ = UnityEngine.Random.Range(-1f, 1f);
				Vector3 scatterDir = new Vector3(dirX, 0f, dirZ).normalized;
				float u1 = UnityEngine.Random.Range(0f, 1f);
				float u2 = UnityEngine.Random.Range(0f, 1f);
				// Box-Muller normal sample scaled by 0.5. A draw of exactly 0 for u1 makes Log
				// return negative infinity, which gives an infinite value here.
				float gaussian = Mathf.Sqrt(-2f * Mathf.Log(u1)) * Mathf.Cos(MathF.PI * 2f * u2) * 0.5f;
				DebugText($"Gaussian Random Value{gaussian}");
				// Maps the sample through |sin(g·90°)|. g = 0.5 gives about 0.707, g = 1 gives 1
				// and g = 2 gives 0, so the offset never exceeds the radius r.
				float scatterFactor = Mathf.Abs(Mathf.Sin(gaussian * 90f * ((float)System.Math.PI / 180f)));
				DebugText($"Graph Fix Value {scatterFactor}");
				aimPos += scatterDir * r * scatterFactor;
			}
			Ammo curAmmo = request.Ammo;
			Vector2 speed = ProjectileUtility.ProjectileSpeedV(ProjectileSpeed, Windage, position, aimPos, Mathf.Tan(50f * ((float)System.Math.PI / 180f)));
			GameObject projectile = Object.Instantiate(curAmmo.Prefab);
			projectile.transform.position = position;
			if (projectile.TryGetComponent<Mivador.Weapon.IWeaponDamage>(out var weaponDamage))
			{
				weaponDamage.Damage = curAmmo.Damage;
			}
			if (projectile.TryGetComponent<Mivador.Weapon.IWeaponOwner>(out var weaponOwner))
			{
				weaponOwner.TU = TroopUnitReference;
			}
			if (projectile.TryGetComponent<Mivador.Weapon.IWeaponDamageRadius>(out var weaponDamageRadius))
			{
				weaponDamageRadius.DamageRadius = curAmmo.DamageRadius;
			}
			// Each shot spends one round of the request's ammo, and in multiplayer the count is
			// synced.
			curAmmo.Count--;
			if (Singleton<SWSNetworkManager>.shared.IsMultiPlayers)
			{
				SyncAmmo();
			}
			if (projectile.TryGetComponent<IDestroyNotifier>(out var destroyNotifier))
			{
				// The ground marker fades when the projectile reports its destruction.
				destroyNotifier.NotifyDestroy += delegate
				{
					request.FadeOutUI();
				};
			}
			Rigidbody body = projectile.GetComponent<Rigidbody>();
			Vector3 direction = GameUtility.HorizonOffset(aimPos, position).normalized;
			// Horizontal speed is split along the aim direction and vertical speed goes on y. The
			// projectile is then rotated to face along its velocity.
			body.velocity = new Vector3(direction.x * speed.x, speed.y, direction.z * speed.x);
			body.isKinematic = false;
			body.useGravity = true;
			projectile.transform.rotation = Quaternion.LookRotation(body.velocity, Vector3.up);
			if (TroopUnitReference is TroopUnitCatapult troopUnitCatapult)
			{
				// Other clients replay the shot with the same start point and velocity.
				troopUnitCatapult.PunCatapultFireAttack_OthersPlayAnimation(position, body.velocity, DestroyFake, curAmmo.DamageRadius);
			}
			if (projectile.TryGetComponent<WindageSim>(out var windageSim))
			{
				windageSim.Windage = Windage;
			}
			// The loaded fake round is either destroyed or reparented to the real projectile,
			// depending on DestroyFake.
			ShouldDestroyFake(projectile, DestroyFake);
		}

		public void ShouldDestroyFake(GameObject go, bool destroyFake)
		{
			// Both paths clear _lastFakeProjectile, which lets the next non-forced Reload spawn a
			// new fake round.
			if (destroyFake)
			{
				if (_lastFakeProjectile != null)
				{
					Object.Destroy(_lastFakeProjectile);
					_lastFakeProjectile = null;
				}
				return;
			}
			if (_lastFakeProjectile != null)
			{
				_lastFakeProjectile.transform.SetParent(go.transform);
				_lastFakeProjectile = null;
			}
		}

		public void Reload(bool forceReload = false)
		{
			// A forced reload replaces the fake round. A normal reload keeps an existing one.
			if (forceReload)
			{
				if (_lastFakeProjectile != null)
				{
					Object.Destroy(_lastFakeProjectile);
				}
			}
			else if (_lastFakeProjectile != null)
			{
				return;
			}
			GameObject go;
			Ammo curAmmo = CurAmmo;
			if (curAmmo != null)
			{
				// An empty current ammo shows no fake round. With no current ammo, the fallback
				// prefab comes from GetFakeAmmo.
				if (curAmmo.Count == 0)
				{
					return;
				}
				go = curAmmo.FakePrefab;
			}
			else
			{
				GetFakeAmmo(FakePrefabArrow, out go);
			}
			GameObject fakeProjectile = Object.Instantiate(go);
			// Parented to FirePos at zero local offset. It keeps the prefab's scale and takes the
			// unit's rotation.
			fakeProjectile.transform.SetParent(FirePos.transform);
			fakeProjectile.transform.localScale = go.transform.localScale;
			fakeProjectile.transform.rotation = TroopUnitReference.transform.rotation;
			fakeProjectile.transform.localPosition = Vector3.zero;
			_lastFakeProjectile = fakeProjectile;
		}

		/// <summary>
		/// Waits for initialisation, then exits on views that don't control the unit. Each pass
		/// waits out movement, polls every 0.1 s until a forced target or an auto target is in
		/// range, locks on, then attempts an attack.
		/// </summary>
		protected override IEnumerator CoBattle()
		{
			while (!IsInit())
			{
				yield return null;
			}
			if (!TroopUnitReference.InChargeOfThisView)
			{
				yield break;
			}
			_ = CurStalemateDistance;
			_ = CurStalemateDistance;
			yield return null;
			while (true)
			{
				TroopUnitReference.TroopUnitStatus = TroopUnit.TroopUnitStatusEnum.NONE;
				while (TroopUnitReference != null && TroopUnitReference.IsUnitAlive && TroopUnitReference.AgentHasPath)
				{
					if (ForceAttack)
					{
						break;
					}
					yield return null;
				}
				while (true)
				{
					if (ForceAttack)
					{
						float sqrMagnitude = GameUtility.HorizonOffset(TroopUnitReference.AgentPosition, TargetPos).sqrMagnitude;
						if (sqrMagnitude <= ShootRange.y * ShootRange.y && sqrMagnitude >= ShootRange.x * ShootRange.x)
						{
							if (TroopUnitReference != null)
							{
								TroopUnitReference.AgentResetPath();
							}
							break;
						}
					}
					else if (IsAutoFire)
					{
						DetectTargets(ShootRange.x, ShootRange.y);
						if (IsTargetValid)
						{
							float distanceSqr = GameUtility.HorizonOffset(TroopUnitReference.AgentPosition, TargetSeeking.AgentPosition).sqrMagnitude;
							if (distanceSqr <= ShootRange.y * ShootRange.y && distanceSqr >= ShootRange.x * ShootRange.x)
							{
								if (rotating)
								{
									break;
								}
								rotating = true;
								AudioMgr.CriPlay3DSound(gameObject, "Unit_TSC", "Unit_TSC_Move_Start_P3");
								break;
							}
						}
					}
					yield return new WaitForSeconds(0.1f);
				}
				TroopUnitReference.TroopUnitStatus = TroopUnit.TroopUnitStatusEnum.TARGET_LOCK;
				// A forced shot not yet facing within angle_check retries on the next frame, which
				// restarts the loop at status NONE.
				if (ForceAttack && Vector3.Dot(transform.forward, GameUtility.HorizonOffset(TargetPos, transform.position).normalized) < angle_check)
				{
					yield return null;
				}
				else
				{
					// Hands WaitForTimeOut the AttackInterval and a condition that holds while the
					// cool-down is running. The agent is stopped only while CoBattleAttack runs.
					yield return new WaitForTimeOut(AttackInterval, () => cool_down_timer > 0f);
					if ((!OnlyFireWhenHasAmmo || HasAmmo()) && (IsAutoFire || ForceAttack))
					{
						TroopUnitReference.AgentIsStopped = true;
						yield return StartCoroutine(CoBattleAttack());
						TroopUnitReference.AgentIsStopped = false;
					}
					yield return null;
				}
			}
		}

		protected IEnumerator CoBattleAttack()
		{
			if (!IsAutoFire && !ForceAttack)
			{
				yield break;
			}
			// Issues nothing while a shot is in progress or an order is already queued.
			if (state != State.Idle || fireQueue.Count >= 1)
			{
				yield break;
			}
			Vector3 aimPos = TargetPos;
			if (!ForceAttack)
			{
				if (!IsTargetValid || Agent.hasPath)
				{
					yield break;
				}
				Vector3 lhs = GameUtility.HorizonOffset(TargetSeeking.transform.position, transform.position).normalized;
				Vector3 rhs = GameUtility.HorizonOffset(transform.forward, Vector3.zero).normalized;
				// Auto-fire needs a valid target, no active path and a facing within about 26
				// degrees (dot 0.9). It then aims at the target's normalized mass center.
				if (Vector3.Dot(lhs, rhs) < 0.9f)
				{
					yield break;
				}
				aimPos = GameUtility.NormalizePositionV3(TargetSeeking.MassCenter, true);
			}
			if (Artillery != null && Artillery.CanFire)
			{
				if (CurAmmo.Count == 0)
				{
					// An empty current ammo cycles to the next type, wrapping around, and fires
					// nothing on this pass. For example, index 2 of 3 becomes 0.
					int idx = (Artillery.AmmoIndex + 1) % Artillery.Ammos.Count();
					Artillery.ChangeAmmo(idx);
				}
				else
				{
					if (rotating)
					{
						rotating = false;
						AudioMgr.CriPlay3DSound(gameObject, "Unit_TSC", "Unit_TSC_Move_End_P3");
					}
					Artillery.Fire(aimPos);
					yield return new WaitForSeconds(AttackInterval);
				}
			}
			yield return null;
		}

		private IEnumerator CoAttack(Vector3 posTarget, FireRequest requst)
		{
			// The animation flags are cleared before each wait, so a value left from the previous
			// shot isn't counted.
			state = State.Fire;
			_cae.FireTriggered = false;
			TroopUnitReference.TroopUnitStatus = TroopUnit.TroopUnitStatusEnum.TARGET_ATTACK;
			TroopUnitReference.PunPlayAttackAnimation(1, RpcTarget.All);
			(TroopUnitReference as TroopUnitCatapult).PunCatapult_SetAmmo(Artillery.AmmoIndex);
			yield return new WaitForTimeOut(1f, () => !_cae.FireTriggered);
			_cae.ReloadTriggered = false;
			CreateProjectile(posTarget, requst);
			SendTutorialMessage();
			state = State.Reload;
			// The request is disposed only after its projectile exists. Then the cool-down starts
			// and the state moves to Reload.
			if (fireQueue.Count > 0)
			{
				fireQueue.Dequeue().Dispose();
			}
			cool_down_timer = AttackInterval;
			yield return new WaitForTimeOut(ReloadDuration, () => !_cae.ReloadTriggered);
			TroopUnitReference.TroopUnitStatus = TroopUnit.TroopUnitStatusEnum.TARGET_LOCK;
			_cae.ReloadTriggered = false;
			// The fake round is respawned and other clients play the reload animation before state
			// returns to Idle.
			Reload();
			(TroopUnitReference as TroopUnitCatapult).PunCatapultFireReload_OthersPlayAnimation();
			state = State.Idle;
		}

		private IEnumerator CoFireAndDequeue(FireRequest request)
		{
			yield return StartCoroutine(CoAttack(request.Target, request));
			// Renumbers the remaining requests from 1 and clears fireRoutine.
			int index = 0;
			foreach (FireRequest item in fireQueue)
			{
				item.UpdateIndex(++index);
			}
			fireRoutine = null;
		}

		public override void StartBattle()
		{
			base.StartBattle();
			ClearFireQueue();
		}

		public override void StopBattle(bool disableGameObject = false)
		{
			base.StopBattle(disableGameObject);
			ClearFireQueue();
		}

		private void ClearFireQueue()
		{
			// Disposes each request's label and marker before emptying the queue.
			if (fireQueue.Count > 0)
			{
				foreach (FireRequest item in fireQueue)
				{
					item.Dispose();
				}
				fireQueue.Clear();
			}
		}

		protected override void OnUnitDeath(Vector3 velocity)
		{
		}

		/// <summary>
		/// A move order cancels ForceAttack and removes the indicator. StartBattle also clears any
		/// queued orders.
		/// </summary>
		protected override void OnUnitNavigation()
		{
			if (TargetPosIndicator != null)
			{
				Object.Destroy(TargetPosIndicator);
			}
			TargetPosIndicator = null;
			ForceAttack = false;
			StartBattle();
		}

		protected override void OnUnitHit()
		{
		}

		public static float GaussianRand(float u, float d)
		{
			// A non-positive spread returns the mean u unchanged. Otherwise it draws a Box-Muller
			// normal sample with standard deviation d.
			if (d <= 0f)
			{
				return u;
			}
			float u1 = UnityEngine.Random.value;
			float u2 = UnityEngine.Random.value;
			return u + d * (Mathf.Sqrt(-2f * Mathf.Log(u1)) * Mathf.Sin(MathF.PI * 2f * u2));
		}

		/// <summary>
		/// Bundles a target position, the ammo captured when the order was made, a world-canvas
		/// label and a ground marker. Dispose destroys both objects.
		/// </summary>
		private class FireRequest : IDisposable
		{
			public Ammo Ammo;

			public Vector3 Target;

			public Text UI;

			public GameObject AttackPoint;

			public void Dispose()
			{
				if ((bool)UI)
				{
					Object.Destroy(UI.gameObject);
				}
				if ((bool)AttackPoint)
				{
					Object.Destroy(AttackPoint);
				}
			}

			public void UpdateIndex(int idx)
			{
				if ((bool)UI)
				{
					UI.text = string.Empty;
				}
			}

			public void FadeOutUI()
			{
				if (!(bool)AttackPoint)
				{
					return;
				}
				SpriteRenderer spriteRenderer = AttackPoint.GetComponent<SpriteRenderer>();
				if ((bool)spriteRenderer)
				{
					// Fades the marker's alpha from 1 to 0 over 0.5 s. The renderer is rechecked
					// on each update because it may be destroyed mid-tween.
					LeanTween.value(1f, 0f, 0.5f).setOnUpdate(delegate(float val)
					{
						if ((bool)spriteRenderer)
						{
							Color color = spriteRenderer.color;
							color.a = val;
							spriteRenderer.color = color;
						}
					});
				}
			}

			public void SetPosition(Vector3 pos)
			{
				Target = pos;
				UI.transform.position = pos;
				// The marker sits 0.49 above the target position.
				AttackPoint.transform.position = pos + Vector3.up * 0.49f;
			}
		}

		private enum State
		{
			Idle,
			Aim,
			Fire,
			Reload
		}
	}
}
