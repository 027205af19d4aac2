/*
 * A networked trap unit that waits to be triggered, then damages the units around it and removes
 * itself. StartFuze picks a coroutine by fuzeType, and each one ends in MakeDamage, which hurts
 * the units in _tuInEffectRange, spawns the effect and destroys the trap over the network. Only
 * the owning client applies damage and runs the fuze on death. Copies seen by the other team hide
 * their effect renderers after five seconds. A lifetime countdown, shown to the trap's team,
 * destroys an unfired trap when it runs out. m_bTrapActivated and m_bLifeTimeCountDown0 keep
 * firing and expiry from both happening.
 */
using System.Collections.Generic;
using System.Collections;
using UnityEngine;
using Mivador.Unit;
using Mivador;
using Mivador.Weapon;
using System;
using Photon.Pun;


public class TrapBase : TroopUnit, IBuildResult, IWeaponTroopOwner
{
    #region property
    public Troop TroopConstruct { get; set; }
    public Troop TroopOwner { get; set; }

    [Header("被摧毁时是否触发效果")]
    public bool TakeEffectWhenDestroyed = true;
    [Header("死亡之后的特效")]
    public GameObject PrefabEffectAfterDeath;

    /// <summary>
    /// 寿命，小于0时不生效
    /// </summary>
    public float LifeTime { get; set; } = -1;


    /// <summary>
    /// The values are powers of two, but StartFuze matches single cases and sends anything other
    /// than the first three values to SyExplo.
    /// </summary>
    public enum FuzeType
    {
        DELAYFUZE = 1,
        VTFUZE = 2,
        RELEASEFUZE = 4,
        SYMPATHETICEXPLOSE = 8
    }

    public FuzeType fuzeType = FuzeType.DELAYFUZE;
    [HideInInspector]
    public bool TeammateDamage;
    [HideInInspector]
    public int gropID = -2;
    public bool damageAttenuation;
    public float damageRadius = 2f;
    public float fuseDelay = 1f;
    public float sympatheticExploseTime = 0.2f;
    public bool discreteDamage = true;
    public bool onEnemyleftTrigger;
    public Coroutine coFuze;
    public bool releaseFuzeState = false;

    [Header("装置生效时播放的特效")]
    public GameObject exploseEffectObj;
    private Transform syExploseSource;

    [HideInInspector]
    public float KnockDownDuration;

    /// <summary>
    /// VTFuze reads _tuInFuze; MakeDamage hurts the units in _tuInEffectRange. This class only
    /// reads these lists.
    /// </summary>
    public List<TroopUnit> _tuInFuze = new List<TroopUnit>() { };
    public List<TroopUnit> _tuInEffectRange = new List<TroopUnit>() { };
    List<MeshRenderer> m_listRender = new List<MeshRenderer>();
    Coroutine m_lstHideCoroutine;
    /// <summary>
    /// 装置是否被开启
    /// </summary>
    protected bool m_bTrapActivated;
    protected bool m_bLifeTimeCountDown0;
    bool m_ShowEffectAfterDeath;
    [SerializeField]
    GameObject LifeTimeCountDownRoot;
    [SerializeField]
    UnityEngine.UI.Image LifeTimeCountDownIndicator;

    #endregion

    #region Override

    public override void OnPhotonInstantiate(Photon.Pun.PhotonMessageInfo info)
    {

        try
        {
            // Runs only on remote copies; the creating client sets up its own copy locally.
            if (info.Sender.IsLocal)
                return;
            var para = info.photonView.InstantiationData;
            if (para.IsNullOrEmpty())
                return;

            var trap = this.GetComponent<ICustomAfterPhotonInstantiate>();
            if (trap != null)
            {
                trap.CustomAfterPhotonInstantiate(info);
            }

            // InstantiationData holds a PhotonView id at index 0 and the group ID at index 1. A
            // wrong type or a missing entry throws, and the catch ignores it.
            var parentView = Photon.Pun.PhotonNetwork.GetPhotonView((int)para[0]);
            var parentTroopG = (int)para[1];
            this.GroupID = parentTroopG;
            // A trap belonging to another team hides itself, so that team loses sight of it after
            // five seconds.
            if (TroopTeamMgr.GetTeamByGroupID(GroupID) != TroopTeamMgr.GetTeamByGroupID(Singleton<SWSNetworkManager>.shared.LocalPlayerGroupID))
            {
                m_lstHideCoroutine = StartCoroutine(CoHideSelf());
            }
        }
        catch
        {

        }

    }


    protected override void Start()
    {
        // Throws if there is no TroopUnitRevealBase child or if that child has no Collider.
        var colliders1 = GetComponentInChildren<TroopUnitRevealBase>().GetComponent<Collider>();
        colliders1.enabled = true;



        m_listRender.AddRange(GetComponentsInChildren<MeshRenderer>());
        if (InChargeOfThisView)
        {
            {
                if (TroopTeamMgr.GetTeamByGroupID(GroupID) != TroopTeamMgr.GetTeamByGroupID(Singleton<SWSNetworkManager>.shared.LocalPlayerGroupID))
                {
                    m_lstHideCoroutine = StartCoroutine(CoHideSelf());
                }
            }
        }
        else
        {
            // Copies not owned by this client get every child collider disabled, including the one
            // enabled above. Contacts therefore happen only on the owner's copy.
            var list_c = GetComponentsInChildren<Collider>();
            if (list_c != null)
            {
                foreach (var c in list_c)
                {
                    c.enabled = false;
                }
            }
        }
        if (InChargeOfThisView)
        {
            // The owner starts the countdown for everyone through an RPC; a LifeTime below zero
            // shows nothing.
            PunShowLifeTimeCountDown(LifeTime);
        }
    }

    protected IEnumerator CoHideSelf()
    {
        foreach (Transform item in transform)
        {
            // Children whose names contain "Shower" vanish at once by scale, while effect
            // renderers stay visible for five more seconds.
            if (item.name.Contains("Shower"))
            {
                item.transform.localScale = Vector3.zero;
            }
        }
        yield return new WaitForSeconds(5);

        ShowMine(false);
        m_lstHideCoroutine = null;
    }
    protected void ShowMine(bool show)
    {
        foreach (var item in m_listRender)
        {
            // Only renderers whose object is tagged "Effect" are toggled; all others stay visible.
            if (item.gameObject.CompareTag("Effect"))
                item.enabled = show;
        }
    }
    public virtual void StartFuze()
    {
        // Once the lifetime has run out, the trap can no longer be armed.
        if (m_bLifeTimeCountDown0)
            return;
        m_bTrapActivated = true;
        // This class never clears coFuze, so a trap fuzes at most once; later calls only reveal it
        // again.
        if (coFuze == null)
        {
            switch (fuzeType)
            {
                case FuzeType.DELAYFUZE:
                    coFuze = StartCoroutine(DelayFuze());
                    break;
                case FuzeType.VTFUZE:
                    coFuze = StartCoroutine(VTFuze());
                    break;
                case FuzeType.RELEASEFUZE:
                    coFuze = StartCoroutine(ReleaseFuze());
                    break;
                default:
                    coFuze = StartCoroutine(SyExplo());
                    break;
            }
        }


        // Arming cancels a pending hide and shows the effect renderers again.
        if (m_lstHideCoroutine != null)
        {
            StopCoroutine(m_lstHideCoroutine);
            m_lstHideCoroutine = null;
        }
        ShowMine(true);
    }



    protected override bool InternalTakeDamage(int randomSeed, float damage, Transform damageSource, Vector3 velocityAfterDeath, DamageTypeEnum damageType)
    {

        // Copies not owned by this client report success without changing health; the owner's copy
        // decides.
        if (!InChargeOfThisView)
            return true;

        _health.TakeDamage(Mathf.RoundToInt(damage));
        if (!_health.IsUnitAlive)
        {
            SetUnitDeath(Vector3.zero);

            // A destroyed trap switches to the short sympathetic delay and records the damage
            // source so MakeDamage spares it. If a fuze is already running, that fuze keeps its
            // own type.
            fuzeType = FuzeType.SYMPATHETICEXPLOSE;
            syExploseSource = damageSource;

            if (TakeEffectWhenDestroyed)
            {
                StartFuze();
            }

        }


        return true;
    }




    private IEnumerator CoSyExplo()
    {
        yield return null;
    }


    public virtual IEnumerator DelayFuze()
    {
        yield return null;
        float exploseTime = Time.time + fuseDelay;
        while (Time.time < exploseTime)
        {
            yield return new WaitForEndOfFrame();
        }
        MakeDamage();
    }

    public virtual IEnumerator VTFuze()
    {
        yield return null;
        float exploseTime = Time.time + fuseDelay;
        // Ends early once the first unit in _tuInFuze stops moving toward the trap (the dot
        // product is not positive) or releaseFuzeState is set. _tuInFuze must hold at least one
        // unit.
        while ((Time.time < exploseTime && Vector3.Dot(_tuInFuze[0].Agent.velocity, this.transform.position - _tuInFuze[0].Agent.transform.position) > 0) && releaseFuzeState == false)
        {
            yield return new WaitForEndOfFrame();
        }
        MakeDamage();

    }
    public virtual IEnumerator ReleaseFuze()
    {
        yield return null;
        float exploseTime = Time.time + fuseDelay;
        while (Time.time < exploseTime && releaseFuzeState == false)
        {
            yield return new WaitForEndOfFrame();
        }
        MakeDamage();
    }

    public virtual IEnumerator SyExplo()
    {
        yield return null;
        float exploseTime = Time.time + sympatheticExploseTime;
        while (Time.time < exploseTime)
        {
            yield return new WaitForEndOfFrame();
        }
        MakeDamage();
    }

    IEnumerator CoDestroyGameobjct(GameObject go, float duration = 8)
    {
        yield return new WaitForSecondsRealtime(duration);
        if (null != go)
        {
            Singleton<SWSNetworkManager>.shared.Destroy(go);
        }
    }

    public void MakeDamage()
    {
        var expObj = Singleton<SWSNetworkManager>.shared.InstantiateGameObject(
            exploseEffectObj, this.transform.position, this.transform.rotation);
        // Runs on the shared CoroutineUtil, so the effect is still removed eight seconds later
        // even after the trap itself is destroyed.
        Singleton<CoroutineUtil>.shared.StartCoroutine(CoDestroyGameobjct(expObj), EnumLifeTime.LIFETIME_SCENE);
        Transform damageSource = transform;
        // Damage is credited to the owning troop's first unit when there is one, otherwise to the
        // trap.
        if (TroopOwner != null && TroopOwner.Units != null && TroopOwner.Units.Count > 0 && TroopOwner.Units[0] != null)
        {
            damageSource = TroopOwner.Units[0].transform;
        }
        if (_tuInEffectRange.Count > 0)
        {
            foreach (var item in _tuInEffectRange)
            {
                if (item == null || !item.IsUnitAlive || item.transform == syExploseSource)
                {
                    continue;
                }
                if (DefaultDamage > 0)
                {
                    if (discreteDamage)
                    {
                        // Damage drops in steps of 100 with distance. With 300 damage, radius 2
                        // and distance 1: 300*1/2/100 = 1.5, truncated to 1, so the unit takes
                        // 300-100 = 200. At distance 0.5 it stays 300.
                        int discreteDamageValue = (int)DefaultDamage - (int)(DefaultDamage * (item.transform.position - this.transform.position).magnitude / damageRadius / 100f) * 100;
                        item.TakeDamage(discreteDamageValue, damageSource);
                    }
                    else
                    {
                        if (damageAttenuation == true)
                        {
                            // Damage falls off linearly to zero at the radius: 300 damage, radius
                            // 2 and distance 0.5 give 1.5/2*300 = 225.
                            int damageValue = Mathf.RoundToInt(Mathf.Max(damageRadius - (item.transform.position - this.transform.position).magnitude, 0) / damageRadius * DefaultDamage);
                            item.TakeDamage(damageValue, damageSource);
                        }
                        else
                        {
                            item.TakeDamage(DefaultDamage, damageSource);
                        }
                    }
                }

                if (KnockDownDuration > 0)
                {
                    item.PunKnockDownUnit((item.transform.position - this.transform.position).normalized, 0, KnockDownDuration);
                }

            }
        }

        Singleton<SWSNetworkManager>.shared.Destroy(gameObject);
        // The sound plays on the effect object, which outlives the trap.
        Mivador.AudioMgr.CriPlay3DSound(expObj, "UI_FX", "UI_FX_Combat_Skillstart_3D");
    }

    protected override void OnDestroy()
    {
        try
        {
            // The countdown root may have been reparented to the world canvas, so it would not be
            // destroyed with the trap. The loaded-scene check skips this during scene unload.
            if (gameObject.scene.isLoaded && null != LifeTimeCountDownRoot && LifeTimeCountDownRoot.transform.parent != transform)
            {
                Destroy(LifeTimeCountDownRoot);
            }
        }
        catch (Exception) { }


        base.OnDestroy();
    }

    private void ShowEffectAfterDeath()
    {
        if (m_ShowEffectAfterDeath)
        {
            return;
        }
        m_ShowEffectAfterDeath = true;
        try
        {
            if (null != PrefabEffectAfterDeath)
            {
                var a = Instantiate(PrefabEffectAfterDeath, this.transform.position, this.transform.rotation);
                // The object is deactivated while AutoDestroy is added and set, then activated
                // again.
                a.SetActive(false);
                a.AddComponent<AutoDestroy>().AutoDestroyAfterSeconds = new Vector2(5, 5);
                a.SetActive(true);
            }
        }
        catch (Exception)
        {
        }
    }


    protected override IEnumerator CoAfterDeathPhysical(Vector3 velocityAfterDeath)
    {
        ShowEffectAfterDeath();
        // Without the destroy effect the trap just disappears. With it, the fuze started in
        // InternalTakeDamage ends in MakeDamage, which destroys the trap.
        if (!TakeEffectWhenDestroyed)
        {
            gameObject.SetActive(false);

            if (InChargeOfThisView)
            {
                Singleton<SWSNetworkManager>.shared.Destroy(gameObject);
            }
        }
        yield break;
    }
    #endregion

    #region  生存时间倒计时
    public void PunShowLifeTimeCountDown(float lifeTime, RpcTarget target = RpcTarget.All)
    {
        // Single player skips the RPC and runs the countdown locally.
        if (Singleton<SWSNetworkManager>.shared.IsSinglePlayer)
        {
            Internal_PunRpcShowLifeTimeCountDown(lifeTime);
            return;
        }
        if (null != m_view)
        {
            m_view.RPC(nameof(Internal_PunRpcShowLifeTimeCountDown), target, lifeTime);
        }
    }
    [PunRPC]
    public void Internal_PunRpcShowLifeTimeCountDown(float lifeTime)
    {
        // Only clients on the trap's team see the countdown; the owner's client also handles
        // expiry.
        if (TroopTeamMgr.GetTeamByGroupID(GroupID) == TroopTeamMgr.GetTeamByGroupID(Singleton<SWSNetworkManager>.shared.LocalPlayerGroupID))
        {
            if (InChargeOfThisView)
            {
                StartCoroutine(CoLifeTimeCountDown_OwnerClient(lifeTime));
            }
            else
            {
                StartCoroutine(CoLifeTimeCountDownUI(lifeTime));
            }

        }

    }
    protected IEnumerator CoLifeTimeCountDownUI(float lifeTime)
    {
        if (lifeTime <= 0)
        {
            yield break;
        }
        if (null != LifeTimeCountDownRoot)
        {
            try
            {
                LifeTimeCountDownRoot.transform.SetParent(CurrentBaseT<WorldCanvasCurrent>.current.transform);
                // The position on the world canvas is the world position times 100 plus one unit
                // up: a trap at (1, 0, 2) sits at (100, 1, 200).
                LifeTimeCountDownRoot.GetComponent<RectTransform>().localPosition = transform.position * 100 + Vector3.up;
                LifeTimeCountDownRoot.transform.localScale = Vector3.one;



                LifeTimeCountDownRoot.SetActive(true);
            }
            catch (Exception)
            {
            }
        }
        float timer = lifeTime;
        while (timer >= 0)
        {
            timer -= Time.deltaTime;
            if (null != LifeTimeCountDownIndicator)
            {
                // The fill falls from 1 toward 0: with lifeTime 10, after 5 s it shows 0.5. The
                // loop ends once timer drops below zero.
                LifeTimeCountDownIndicator.fillAmount = timer / lifeTime;
            }
            yield return null;
        }
        ShowEffectAfterDeath();
    }
    protected IEnumerator CoLifeTimeCountDown_OwnerClient(float lifeTime)
    {
        if (lifeTime <= 0)
        {
            yield break;
        }
        yield return StartCoroutine(CoLifeTimeCountDownUI(lifeTime));


        // A trap armed during the countdown is left to its fuze. Otherwise the flag set below
        // blocks any later StartFuze, and the trap is destroyed.
        if (m_bTrapActivated)
            yield break;
        m_bLifeTimeCountDown0 = true;
        ShowEffectAfterDeath();
        Singleton<SWSNetworkManager>.shared.Destroy(gameObject);
    }
    #endregion

}
