/*
 * Turns a unit's attached piece into a loose physics object when the unit dies, either by freeing
 * this object or by spawning PrefabFake in its place, and removes it after it settles. Start drops
 * at once when forced, when the owner is missing and this client controls the view, or when the
 * owner is already dead. Otherwise it strips the Rigidbody until OnUnitDeath calls DropItem,
 * possibly after a delay. _flag limits DropItem to one run.
 */
using System;
using Photon.Pun;
using UnityEngine;
using System.Collections;

namespace Mivador.Unit
{
	public class TroopUnitDropItemsAfterDeath : TroopUnitAfterDeathBase
	{
		public GameObject PrefabFake;

		[Header("掉落触发延迟（秒）")]
		public Vector2 DropDelay = new Vector2(0,0);

		[Header("多长时间后自动销毁")]
		public Vector2 AutoDestroyAfterSeconds = new Vector2(1,3);

		[Header("初始速度方向（基于物体局部坐标系）")]
		public Vector3 InitialVelocityDirection = new Vector3(0,0,0);

		[Header("随机额外速度增益")]
		public float ExtraVelocity = 3;
		
		[Header("该物品是否为尸体， 审查用")]
		public bool IsCorpse = false;
				
		[Header("初始速度倍率")]
		public float InitialVelocitySpeed = 0f;

		
		[Header("强制掉落")] public bool ForceDropOnActive;
		[Header("忽略未能取得TroopUnit时的掉落触发")]public bool IgnoreNullTroopUnit;
		
		Collider _col;
		Rigidbody _rig;
		bool _flag;

		protected override void Start()
		{
			base.Start();
			
			_rig = GetComponent<Rigidbody>();
			_col = GetComponent<Collider>();
			var photonView = GetComponentInParent<PhotonView>();

			bool need_trigger = false;
			if (ForceDropOnActive)
			{
				DropItem(Vector3.zero);
				need_trigger = true;
			}else if (null == _tu)
			{
				//  寻找不到引用对象的情况
				if (Singleton<SWSNetworkManager>.shared.InChargeOfThisView(photonView) && !IgnoreNullTroopUnit)
				{
					DropItem(Vector3.zero);
					need_trigger = true;
				}
			}
			else
			{
				if (!_tu.IsUnitAlive)
				{
				    DropItem(Vector3.zero);
					need_trigger = true;
				}
			}
			
			if (!need_trigger)
			{
				if(!_flag && _rig != null)
				{
					// Removed immediately so the attached piece has no physics body; DropItem adds
					// one back later.
					DestroyImmediate(_rig);
					_rig = null;
				}
			}
		}

		public virtual IEnumerator DropItemWithLatency(Vector3 velocity, float delay_time)
		{
			yield return new WaitForSeconds(delay_time);
			DropItem(velocity);
		}
		
		public virtual void DropItem(Vector3 velocity)
		{
			if(_flag)
			{
				return;
			}

			// An inactive object returns before _flag is set, so a later call can still drop.
			if(! gameObject.activeInHierarchy)
			{
				return;
			}

			_flag = true;

			// A y value between 0.5 and 1 biases the random push upward.
			Vector3 randDirec = new Vector3(UnityEngine.Random.Range(-1f,1f), UnityEngine.Random.Range(0.5f,1f), UnityEngine.Random.Range(-1f,1f)).normalized;
			float magnitude = velocity.magnitude;
			// Spins around a random axis at no less than 10. Example: a hit speed of 20 picks
			// 5..20, and the floor raises that to 10..20.
			Vector3 randAngularVelocity = ((new Vector3(UnityEngine.Random.Range(-1f,1f), UnityEngine.Random.Range(-1f,1f), UnityEngine.Random.Range(-1f,1f))).normalized * Mathf.Max(10, UnityEngine.Random.Range(magnitude / 4, magnitude)));

			if(null == PrefabFake)
			{
				transform.SetParent(null);
				gameObject.layer = LayerMask.NameToLayer("Default");
				if(null == _rig)
				{
					_rig = gameObject.AddComponent<Rigidbody>();
				}
				_rig.isKinematic = false;
				var colliders = GetComponentsInChildren<Collider>();
				var blood_mess = true;
				if (IsCorpse)
				{
					// With the corpse setting on, the colliders are left as they were instead of
					// being enabled.
					if (Singleton<CensoredSettingMgr>.shared.CorpseDisappearImmediately)
					{
						blood_mess = false;
					}
				}
				if (blood_mess)
				{
				if(colliders != null && colliders.Length > 0)
				{
					foreach(var v in colliders)
					{
						v.enabled = true;
					}
				}
				}
				
				// The push adds ExtraVelocity in a random direction, the death velocity divided by
				// mass, and InitialVelocityDirection in world space at InitialVelocitySpeed. A
				// zero direction normalizes to zero.
				_rig.velocity = randDirec * ExtraVelocity + velocity / _rig.mass + transform.TransformVector(InitialVelocityDirection).normalized * InitialVelocitySpeed;
				_rig.AddTorque(randAngularVelocity / _rig.mass, ForceMode.VelocityChange);
				StartCoroutine(CoDestroy(gameObject));
			}
			else
			{
				// PrefabFake must carry a Rigidbody. Cleanup runs on the shared host because
				// deactivating this object would stop its own coroutines.
				var clone = UnityEngine.Object.Instantiate(PrefabFake, transform.position, transform.rotation);
				clone.transform.localScale = transform.lossyScale;
				var rig = clone.GetComponent<Rigidbody>();
				this._rig = rig;
				rig.velocity = randDirec * ExtraVelocity + velocity / rig.mass + transform.TransformVector(InitialVelocityDirection).normalized * InitialVelocitySpeed;
				rig.AddTorque(randAngularVelocity / rig.mass, ForceMode.VelocityChange);
				Singleton<CoroutineUtil>.shared.StartCoroutine(CoDestroy(clone), EnumLifeTime.LIFETIME_SCENE);
				gameObject.SetActive(false);
			}
		}
		
		public override void OnUnitDeath(Vector3 velocity)
		{
			if(DropDelay.x == 0 && DropDelay.y == 0)
			{
				DropItem(velocity);
				return;
			}

			// Example: DropDelay (1, 3) waits a random time between 1 and 3 seconds.
			float wait_time = Mathf.Lerp(DropDelay.x, DropDelay.y, UnityEngine.Random.Range(0f,1f));
			
			// 启动延迟逻辑
			StartCoroutine(DropItemWithLatency(velocity, wait_time));
		}
		
		protected IEnumerator CoDestroy(GameObject go)
		{
			LORVIRA.LORVIRAEase ease = new LORVIRA.LORVIRAEase();
			ease.StartEasing(10, LORVIRA.LORVIRAEase.EaseType.linear, null);
			Rigidbody rig = go.GetComponent<Rigidbody>();
			// Waits until the body sleeps or is gone, or the ease started with 10 reports
			// finished; then waits a random AutoDestroyAfterSeconds.
			while(rig != null && ! ease.IsFinished && ! rig.IsSleeping())
			{
				if(go == null)
				{
					yield break;
				}
				yield return null;
			}
			yield return new WaitForSeconds(UnityEngine.Random.Range(AutoDestroyAfterSeconds.x, AutoDestroyAfterSeconds.y));
			if(go == null)
			{
				yield break;
			}
			// Colliders go off five seconds before destruction, and each wait rechecks go in case
			// it was destroyed elsewhere.
			var colliders = go.GetComponentsInChildren<Collider>();
			if(colliders != null && colliders.Length > 0)
			{
				foreach(var v in colliders)
				{
					if(v != null)
					{
						v.enabled = false;
					}
				}
			}
			yield return new WaitForSeconds(5);
			if(go == null)
			{
				yield break;
			}
			UnityEngine.Object.Destroy(go);
		}
	}
}
