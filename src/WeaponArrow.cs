/*
 * Drives an arrow after launch: OnCollisionEnter handles shields and ground, and OnTriggerEnter
 * handles troop units. A shield hit at a steep enough angle pins the arrow. A ground hit spawns a
 * separate stuck-arrow body with a sound. Most other paths destroy the arrow. A unit hit skips
 * friendly, building and siege targets, and damages the rest only on the instance that owns the
 * view. The _flag field keeps later contacts from running again. runtime_velocity, sampled each
 * LateUpdate, gives the pre-impact direction used to place stuck arrows.
 */
using System;
using Mivador;
using LORVIRA;
using Mivador.Weapon;
using Mivador.CommonInterface;
using System.Collections.Generic;
using UnityEngine;
using Unit = Mivador.Unit;

/// <summary>
/// 
/// WeaponArrow：附在箭支对象身上，处理碰撞、效果和命中逻辑的核心组件
/// </summary>
public class WeaponArrow : MonoBehaviour, IWeaponOwner
{
    [Header("对目标造成伤害时，播放该特效")]
    public GameObject PrefabWhenDamageTarget;
    /// <summary>
    /// Invoked with the struck unit just before damage is applied, and only on the instance where
    /// TU is unset or in charge of this view.
    /// </summary>
    [HideInInspector]
    public Action<Unit.TroopUnit> OnHitTarget;
    /// <summary>
    /// Filled in Awake with this object's own trigger components; hits later zero each one's
    /// MaxTriggerCount.
    /// </summary>
    public List<IMivadorEventActorTrigger> EventActorTriggers = new List<IMivadorEventActorTrigger>();
    public Unit.TroopUnit TU { get; set; }      // 与箭支关联的兵种实体，可选赋值
    public GameObject SEArrowHitShield;         // 箭支命中用于视觉/音效的物体
    public bool IsFireArrow { get; set; }       // 标记箭支是否具备燃烧效果
    public GameObject PrefabArrowDeathBody;     // 箭支死亡后生成的残骸预制
    public BoxCollider ArrowCollider;           // 箭支自身碰撞体，确保接触判定
    public Rigidbody ArrowRigidbody;            // 带动箭支运动的刚体
    public Unit.RotateForever ArrowRotation;    // 箭支旋转组件
    public TrailRenderer ArrowTrail;            // 拖尾特效
    public TerrainDetailInteractionMono TerrainInteraction; // 破坏地形草丛的交互脚本
    public UnitPlaySound UnitSound;             // 播放箭支命中音效
    [HideInInspector]
    public int GroupID;                         // 用于判定敌我的阵营 ID
    private float collide_fix = -0.25f;         // 修正碰撞点位移，保持视觉对齐

    [HideInInspector]
    public float DefaultDamage;                  // 箭支自身加载的伤害值

    void Awake()
    {
        // 收集所有箭头触发器，方便在后续逻辑里统一停用
        EventActorTriggers.AddRange(GetComponents<IMivadorEventActorTrigger>());

        // A UnityEngine.Object converts to bool as non-null, so IsFireArrow is true exactly when
        // an OnFire component is present.
        OnFire onFire = GetComponent<OnFire>();
        IsFireArrow = onFire;
        if (IsFireArrow)
        {
            // Set only for fire arrows; it is passed with the FireArrow event to the struck unit.
            PrefabVisualEffect = onFire.PrefabFireVisualEffect;
        }
    }

    private bool _flag;           // 保证碰撞后逻辑只执行一次
    private Vector3 runtime_velocity; // 记录每帧速度用于命中后微调位置
    private float ground_stick_fix;   // 箭刺地时的微调值
    private float shield_stick_fix;   // 箭刺盾牌时的微调值

    /// <summary>
    /// Fire visual effect taken from OnFire in Awake; it stays null for ordinary arrows.
    /// </summary>
    GameObject PrefabVisualEffect;

    /// <summary>
    /// Attack-layer contacts return without setting _flag, so they don't use up the arrow's one
    /// collision.
    /// </summary>
    void OnCollisionEnter(Collision collision)
    {

        if (_flag)
        {
            return;
        }

        if (collision.collider.gameObject.layer == LayerMask.NameToLayer("Attack"))
        {
            return;
        }

        // 一旦碰撞，停止方向跟随与风阻计算，避免箭刺入后继续偏转
        var forwardDirFollowMoveDirection = GetComponent<ForwardDirFollowMoveDirection>();
        if (forwardDirFollowMoveDirection != null)
        {
            GameObject.Destroy(forwardDirFollowMoveDirection);
        }
        var windageSim = GetComponent<WindageSim>();
        if (windageSim != null)
        {
            GameObject.Destroy(windageSim);
        }


        // Stays true only while the arrow remains pinned in a shield; it decides whether the arrow
        // object survives the end of this method.
        bool isSpearStack = false;
        // Shield handling needs both the Shield tag and a WeaponVikingShield component; a tagged
        // object without one falls through to the ground check.
        if (collision.collider.gameObject.tag == "Shield")
        {

            var shield = collision.collider.gameObject.GetComponent<WeaponVikingShield>();
            if (shield != null)
            {
                shield.OnHitShield(Unit.DamageTypeEnum.SHOT);

                // Crosshair feedback is shown only for arrows fired by the player-possessed unit.
                if (TU != null && TU.IsPossess)
                {
                    UI_BattleUI_CrosshairController.current.HitDamageFeedBack();
                }

                // 计算箭头与盾牌表面的夹角，夹角足够贴合时允许插入盾牌
                if (Vector3.Dot(transform.forward, -1f * shield.transform.forward) > 0.6f && shield.Count < 30)
                {
                    // Reached when the arrow points within about 53 degrees of the shield's
                    // reverse forward (acos 0.6) and the shield holds fewer than 30 arrows; trail
                    // and other effects are released first.
                    TurnOffArrowEffect();

                    //留一些余量
                    Vector3 contactPoint = collision.GetContact(0).point + this.transform.forward * 0.2f;
                    // The arrow is pushed 0.2 units past the contact along its forward, then
                    // offset in local space by the shield_stick_fix, collide_fix and
                    // collider-centre terms.
                    this.transform.position = contactPoint;

                    //反向位移，将自己的位置当作 碰撞点，以物体自身前方为依据 计算 矢量，来适配射线不与箭头正中相交
                    transform.position = transform.TransformPoint(runtime_velocity.normalized._00z() * shield_stick_fix + ArrowCollider.size._00z() * collide_fix - ArrowCollider.center._00z());

                    // With the collider off and a kinematic body the arrow stops, and parenting to
                    // the shield's collider makes it follow the shield.
                    ArrowCollider.enabled = false;
                    ArrowRigidbody.velocity = Vector3.zero;
                    ArrowRigidbody.isKinematic = true;
                    transform.SetParent(collision.collider.transform);

                    isSpearStack = true;
                    // Counts toward the 30-arrow limit checked above.
                    shield.Count++;
                }

                // Activated on every shield hit; only a pinned hit detaches it and schedules its
                // own destruction after 3 seconds.
                if (null != SEArrowHitShield)
                {
                    SEArrowHitShield.SetActive(true);

                    if (isSpearStack) { SEArrowHitShield.transform.SetParent(null); GameObject.Destroy(SEArrowHitShield, 3f); }
                }

                // When a death-body prefab exists, it replaces the pinned arrow: the copy appears
                // at the same pose under the shield, and clearing isSpearStack lets the end of
                // this method destroy the live arrow.
                if (isSpearStack && PrefabArrowDeathBody != null)
                {
                    Instantiate(PrefabArrowDeathBody, transform.position, transform.rotation, transform.parent);
                    isSpearStack = false;
                }
            }

        }

        // Ground is recognised on either the struck object's layer or the collider's layer, and
        // only when a death-body prefab exists; otherwise the arrow is simply destroyed below.
        if (PrefabArrowDeathBody != null && (collision.gameObject.layer == LayerMask.NameToLayer("Ground") || collision.collider.gameObject.layer == LayerMask.NameToLayer("Ground")))
        {
            
            // The live arrow is destroyed afterwards, so this copy, given the arrow's current
            // scale, is what stays stuck in the ground.
            GameObject go = Instantiate(PrefabArrowDeathBody);
            var prefabLocalScale = transform.localScale;

            TurnOffArrowEffect();


            ArrowCollider.enabled = false;
            ArrowRigidbody.velocity = Vector3.zero;
            ArrowRigidbody.isKinematic = true;

            //留一些余量
            Vector3 contactPoint = collision.GetContact(0).point + this.transform.forward * 0.15f;
            this.transform.position = contactPoint;

            //反向位移，将自己的位置当作 碰撞点，以物体自身前方为依据 计算 矢量，来适配射线不与箭头正中相交
            go.transform.position = transform.TransformPoint(runtime_velocity.normalized._00z() * ground_stick_fix + ArrowCollider.size._00z() * collide_fix - ArrowCollider.center._00z());

            go.transform.localScale = prefabLocalScale;
            // Uses the velocity sampled in the last LateUpdate, because the rigidbody's velocity
            // was just zeroed.
            go.transform.rotation = Quaternion.LookRotation(this.runtime_velocity.normalized, Vector3.up);

            if (null != ArrowRotation)
            {
                // Combines the copy's orientation with the z angle of the spinning ArrowRotation
                // object, so the stuck arrow keeps the spin it had.
                go.transform.eulerAngles = go.transform.eulerAngles.xy0() + ArrowRotation.transform.eulerAngles._00z();
            }

            // Ground hits always look up the stone material sound for a shot; the null-conditional
            // yields null when no AudioMgr exists.
            Unit.TroopUnitSoundProfile hitTerrainSound = AudioMgr.current?.GetSEByType(Unit.MaterialTypeEnum.STONE,Unit.DamageTypeEnum.SHOT);
            if (UnitSound != null)
            {
                // Reparenting the sound player to the copy keeps it alive past the arrow's
                // destruction, until the copy is removed after 1 to 3 seconds.
                UnitSound.transform.SetParent(go.transform);
                UnitSound.CriPlaySound(hitTerrainSound);
            }

            GameObject.Destroy(go, UnityEngine.Random.Range(1f, 3f));
        }

        // Every path ends here except a pinned shield hit without a death body: effects are
        // released, triggers are zeroed without forcing, and the arrow is destroyed.
        if (!isSpearStack)
        {
            TurnOffArrowEffect();
            TurnOffEventTrigger(false);
            GameObject.Destroy(this.gameObject);
        }
        // Set even when the arrow stays pinned, so later collisions and triggers are ignored.
        _flag = true;
    }


    /// <summary>
    /// 关闭事件触发器
    /// </summary>
    void TurnOffEventTrigger(bool check_force_trigger)
    {
        // When check_force_trigger is set, each ForceTrigger trigger first fires on every
        // IMivadorEventActor hit by a downward Reveal-layer ray half a grid cell long; every
        // trigger then ends with MaxTriggerCount 0.
        for (int i = 0; i < EventActorTriggers.Count; i++)
        {
            var eventTrigger = EventActorTriggers[i];

            if (check_force_trigger && eventTrigger.ForceTrigger)
            {
                // 设置起点和方向
                var origin = transform.position;
                var hits = Physics.RaycastAll(origin, Vector3.down, GameUtility.GridSize.y * 0.5f,
                     LayerMask.GetMask("Reveal"));
                foreach (var hit in hits)
                {
                    // 判断是否拥有触发器
                    var actor = hit.collider.gameObject.GetComponent<IMivadorEventActor>();
                    if (actor != null)
                    {
                        // 将道具作为被触发的对象
                        eventTrigger.OnEventTrigger(actor);
                    }
                }
            }

            // The trigger keeps its place in the list; only its count is set to zero.
            eventTrigger.MaxTriggerCount = 0;
        }
    }

    /// <summary>
    /// 关闭箭头拖尾特效
    /// </summary>
    void TurnOffArrowEffect()
    {
        // Each visual part is detached before the arrow is destroyed so it can finish on its own;
        // the trail stops emitting and lives for its own time, letting its tail fade.
        if (null != ArrowTrail)
        {
            //箭头视觉效果：拖尾
            ArrowTrail.emitting = false;

            ArrowTrail.transform.SetParent(null);
            GameObject.Destroy(ArrowTrail.gameObject, ArrowTrail.time);
        }

        if (null != ArrowRotation)
        {
            //箭头视觉效果：旋转
            ArrowRotation.enabled = false;
        }

        if (null != TerrainInteraction)
        {
            TerrainInteraction.OnExitWater(true);

            //箭头视觉效果：碰撞地形摧毁草地
            TerrainInteraction.enabled = false;

            // Moving it to the arrow's current parent keeps it from being destroyed with the
            // arrow; it is removed after 5 seconds.
            TerrainInteraction.transform.SetParent(this.transform.parent);
            GameObject.Destroy(TerrainInteraction.gameObject, 5f);
        }

        //箭头视觉效果：燃烧火焰
        if (IsFireArrow)
        {
            // Only the first ParticleSystem in the arrow's hierarchy is detached. The stop runs on
            // CoroutineUtil.shared rather than here, because coroutines started by this component
            // stop when the arrow is destroyed.
            ParticleSystem particle = GetComponentInChildren<ParticleSystem>();
            if (null != particle)
            {
                particle.transform.parent = null;
                CoroutineUtil.shared.StartCoroutine(CoStopParticle(particle.gameObject), EnumLifeTime.LIFETIME_SCENE);
            }
        }
    }

    System.Collections.IEnumerator CoStopParticle(GameObject go)
    {
        // Waits 2 to 5 seconds. The null check uses Unity's overloaded equality, so it also
        // catches an object destroyed in the meantime.
        yield return new WaitForSeconds(UnityEngine.Random.Range(2f, 5f));

        if (null == go)
        {
            yield break;
        }

        var particleSystems = go.GetComponentsInChildren<ParticleSystem>();
        if (particleSystems != null)
        {
            foreach (var ps in particleSystems)
            {
                // Stopping leaves live particles to finish before each system's object is
                // destroyed 5 seconds later.
                ps.Stop();
                GameObject.Destroy(ps.gameObject, 5f);
            }
        }
    }


    /// <summary>
    /// A unit is found through GetComponentInParent, so child colliders of a unit count as hitting
    /// it.
    /// </summary>
    void OnTriggerEnter(Collider other)
    {
        if (_flag)
        {
            return;
        }

        Unit.TroopUnit troopUnit = other.GetComponentInParent<Unit.TroopUnit>();

        if (troopUnit == null)
        {
            return;
        }

        // Friendliness uses every group in the arrow's team; when no team set is found it falls
        // back to comparing group IDs directly. A unit inside a parent troop is judged by that
        // troop's group.
        var hashSet = TroopTeamMgr.GetAllGroupsInTeam(TroopTeamMgr.GetTeamByGroupID(GroupID));

        if (troopUnit.ParentTroop == null)
        {
            if (hashSet == null)
            {
                if (troopUnit.GroupID == GroupID)
                {
                    return;
                }
            }
            else
            {
                if (hashSet.Contains(troopUnit.GroupID))
                {
                    return;
                }
            }
        }
        else
        {
            if (hashSet == null)
            {
                if (troopUnit.ParentTroop.GroupID == GroupID)
                {
                    return;
                }
            }
            else
            {
                if (hashSet.Contains(troopUnit.ParentTroop.GroupID))
                {
                    return;
                }
            }
        }


        // Buildings and siege units return before _flag is set, so the arrow passes on with no
        // effect, damage or destruction.
        if (troopUnit.IsBuilding)
        {
            return;
        }
        
        if (troopUnit.TroopUnitType == Unit.TroopUnit.TroopUnitTypeEnum.SIEGE)
        {
            return;
        }
        
        

        // The hit effect spawns at the unit's MassCenter through the network manager, before the
        // alive check, so dead units can get it too.
        if ((TU == null || TU.InChargeOfThisView) && null != PrefabWhenDamageTarget && troopUnit != null)
        {
            // 在场景中生成一个跟随朝向的特效

            var worldQua = Quaternion.identity;
            if (null != CameraController.current && null != CameraController.current.Cam)
            {
                var cam = CameraController.current.Cam.transform;
                // Only the camera transform's local y angle is kept, giving an upright effect that
                // turns with the camera horizontally.
                worldQua = Quaternion.Euler(0,cam.localEulerAngles.y,0);
            }


            SWSNetworkManager.shared.InstantiateGameObject(PrefabWhenDamageTarget, troopUnit.MassCenter, worldQua,0,null);
        }

        // A dead unit stops processing here, after the effect above; the arrow is neither marked
        // nor destroyed by this contact.
        if (!troopUnit.IsUnitAlive) return;

        // Damage, the callback and fire apply only where TU is unset or in charge of this view. Other
        // instances only show effects and remove the arrow.
        if (TU == null || TU.InChargeOfThisView)
        {
            OnHitTarget?.Invoke(troopUnit);

            // The damage source is TU's transform when TU is set, otherwise the arrow's own
            // transform.
            troopUnit.TakeDamage(DefaultDamage, TU == null ? this.transform : TU.transform, Unit.DamageTypeEnum.SHOT);

            if (IsFireArrow)
            {
                // The FireArrow event goes to the first IMivadorEventActor in the unit's hierarchy
                // and carries the OnFire visual effect.
                var actor = troopUnit.gameObject.GetComponentInChildren<IMivadorEventActor>();
                if (actor != null)
                {

                    actor.OnEvent("FireArrow", PrefabVisualEffect, null);
                }
            }
        }

        // Checked after damage, so a lethal arrow shows kill feedback rather than hit feedback,
        // and the target is tinted white.
        if (null != TU && TU.IsPossess)
        {
            if (troopUnit.TroopUnitColor != null)
            {
                troopUnit.TroopUnitColor.Tint2White(LORVIRA.PossessController.PossessAttackColorTintDuration);
            }

            if (troopUnit.IsUnitAlive)
                UI_BattleUI_CrosshairController.current.HitDamageFeedBack();
            else
                UI_BattleUI_CrosshairController.current.KillDamageFeedBack();
        }

        // Forcing here lets ForceTrigger triggers fire on Reveal-layer actors below the hit point
        // before every trigger is zeroed.
        TurnOffEventTrigger(true);

        //停用脚本，防止此时发生碰撞

        this.enabled = false;
        _flag = true;
        GameObject.Destroy(this.gameObject);
    }

    void Update()
    {
        // Uses localPosition, so an arrow parented to a shield is measured in the shield's space.
        if (transform.localPosition.y < -100f)
        {
            GameObject.Destroy(this.gameObject);
        }
    }

    void LateUpdate()
    {
        // Sampled each frame in LateUpdate, so during a collision callback it still holds the last
        // frame's velocity rather than the one the contact has already changed.
        runtime_velocity = ArrowRigidbody.velocity;
    }

}
