/*
 * Models one burnable object: ignition buildup, a burn loop that damages the owning unit and
 * spends fuel, fire spreading to overlapping OnFire objects, and the fire and smoke effects.
 * SetSelfFire is the entry point. Depending on fireSetType, it ignites at once or adds to
 * fireDebuffTotal until DEBUFFTHRESHOLD is reached, while FireDebuffDecrease drains that buildup.
 * BurningFounction then ticks every TIMECD until the fuel or the per-burn cap runs out, or until
 * isOnfire is cleared. Trigger events maintain fireAbleAround, the list that burning spreads to.
 * Objects without a parent TroopUnit, or whose unit is not in charge of its view, never ignite or
 * spread fire.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Mivador;
using Mivador.Unit;
using UnityEngine;
using UnityEngine.AI;

public class OnFire : MonoBehaviour
{

    [Header("火焰素材")]
    public FireModel fireModelData;
    public FireModel.FireSetType fireSetType=FireModel.FireSetType.TROOPUNIT;
    public FireModel.UnitHealthType unitHealthType = FireModel.UnitHealthType.NOHPMODEL;
   
    
    [Header("起始燃烧")]public bool fireStart = false;
    
    private TroopUnit selfTU;
    private IUnitHealth selfIUH;
    private TroopUnitFireChaosBase tUFCB;


    public ParticleSystem[] particles;
    public ParticleSystem[] smokeparticles;
    private GameObject fireGameObject;
    private GameObject smokeGameObject;

    public int groupID = -1;

    public List<OnFire> fireAbleAround;
    private bool bulletHited;

    [Header("目标着火特效")]
    public GameObject PrefabFireVisualEffect;
    
    void Awake()
    {
        selfTU = GetComponentInParent<TroopUnit>();
        selfIUH = GetComponentInParent<IUnitHealth>();
        tUFCB = this.gameObject.GetComponent<TroopUnitFireChaosBase>();
        // Fuel is set only here and burning spends it. SetSelfFire needs leftFule above 0, so an
        // object whose fuel is used up cannot ignite again.
        leftFule = fireModelData.STARTINGFULE;
        fireAbleAround = new List<OnFire>();
    }
    void Start()
    {
        if (selfTU != null)
        {
            if (selfTU?.ParentTroop != null)
            {
                groupID = selfTU.ParentTroop.GroupID;
            }
        }
        // A buildup of 10000 divided by the default rate of 1 is far above the default threshold
        // of 10, so even a TROOPUNIT object lights on this first call.
        if (fireStart) SetSelfFire(10000);
        var weaponArrow=GetComponentInParent<WeaponArrow>();
        // A WeaponArrow parent's group overrides the troop's group. A FIREBULLET source uses this
        // group to skip targets in its own group.
        if (weaponArrow != null)
        {
            groupID = weaponArrow.GroupID;
        }
    }
    public bool isOnfire = false;
    
    Coroutine fireCoroutine;
    public virtual void StartParticles()
    {
        // The fire effect object is created once and reused while it exists. With no prefab the
        // method returns early, and StopParticles then finds no kANS and does nothing.
        if (fireGameObject == null)
        {
            if (fireModelData?.FIREPREFAB !=null)
            {
                fireGameObject = GameObject.Instantiate(fireModelData.FIREPREFAB, this.gameObject.transform.position,
                    this.gameObject.transform.rotation);
            }
            else
            {
                return;
            }
        }
        var particlesTemp = fireGameObject.GetComponentsInChildren<ParticleSystem>().ToList();
        particlesTemp.AddRange(fireGameObject.GetComponents<ParticleSystem>().ToList());
        particles = particlesTemp.ToArray();
        // KillAfterNSeconds makes the effect follow this object and later destroys it. It is added
        // only when the prefab does not already carry one.
        if (fireGameObject?.GetComponent<KillAfterNSeconds>() == null)
        {
            kANS = fireGameObject.AddComponent<KillAfterNSeconds>();
            kANS.parentObj = this.gameObject;
        }
        foreach (var particle in particles)
        {
            particle?.gameObject.SetActive(true);
            particle?.Play();
        }
    }

    public virtual void StartSmoke()
    {
        if (fireModelData.SMOKEPREFAB != null)
        {
            // A previous smoke that still exists is detached first, so its own timer destroys it
            // instead of leaving it pinned here after the new instance replaces it.
            if (smokeGameObject!=null&&smokeGameObject.GetComponent<KillAfterNSeconds>() != null)
            {
                smokeGameObject.GetComponent<KillAfterNSeconds>().parentObj=null;
            }
            smokeGameObject = GameObject.Instantiate(fireModelData.SMOKEPREFAB, this.gameObject.transform.position,
                this.gameObject.transform.rotation);
            var particlesTemp = smokeGameObject.GetComponentsInChildren<ParticleSystem>().ToList();
            particlesTemp.AddRange(smokeGameObject.GetComponents<ParticleSystem>().ToList());
            smokeparticles = particlesTemp.ToArray();
            if (smokeGameObject.GetComponent<KillAfterNSeconds>() == null)
            {
                smokekANS = smokeGameObject.AddComponent<KillAfterNSeconds>();
                smokekANS.parentObj = this.gameObject;
            }
            foreach (var particle in smokeparticles)
            {
                particle?.gameObject.SetActive(true);
                particle?.Play();
            }
        }
    }
    public virtual void StopParticles()
    {
        if (particles != null&&kANS!=null)
        {
            // Emission stops after 1 s and the effect object is destroyed after destroyTimeCount
            // (5 s by default), which lets the existing particles fade out.
            kANS.StopFireEffect(1, particles);
            kANS.DestroyEffect();
        }
    }
    public virtual void StopSmoke()
    {
        if (smokeparticles != null&&smokekANS!=null)
        {
            smokekANS.StopFireEffect(1,smokeparticles);
            smokekANS.DestroyEffect();
        }
    }
    public float onFireEZDelay = 2f;
    public float randomRange = 0.2f;

    private bool ez2fire = false;
    Coroutine ezFireCoroutine;
    public virtual void StartEZFireState(float N)
    {
        ezFireCoroutine= StartCoroutine(EZFireState(N));
    }

    public virtual IEnumerator EZFireState(float N)
    {
        // A repeated call during an open window returns at once and does not extend the window.
        // While ez2fire is set, a TROOPUNIT ignites immediately and a burning TROOPUNIT can spread
        // to other troop units.
        if (!ez2fire)
        {
            ez2fire = true;
            yield return new WaitForSeconds(N);
            ez2fire = false;
        }
        yield return null;
    }
    [Header("当前异常值")]
    public int fireDebuffTotal = 0;
    int leftFule;
    Coroutine debuffDecreaseCoroutine;
    public virtual IEnumerator FireDebuffDecrease()
    {
        // Smoke shows while any buildup remains. Each TIMECD the buildup drops by DEBUFFDECREASE,
        // floored at 0, so with the defaults (1 s, 1) a buildup of 8 clears in 8 s.
        StartSmoke();
        while (fireDebuffTotal > 0)
        {
            yield return new WaitForSeconds(fireModelData.TIMECD); 
            fireDebuffTotal = fireDebuffTotal - fireModelData.DEBUFFDECREASE < 0 ? 0 : 
                fireDebuffTotal - fireModelData.DEBUFFDECREASE;
        }

        // Clearing the handle lets the next buildup from SetSelfFire start a new decay loop.
        debuffDecreaseCoroutine = null;
        StopSmoke();
    }
    private KillAfterNSeconds kANS;
    private KillAfterNSeconds smokekANS;

    float burnedHP;
    /// <summary>
    /// 某物体在火焰中燃烧的效果：
    ///     1.产生一个火焰的例子效果；
    ///     2.每个周期（TIMECD）消减HP n值 ；
    ///     3.对于TROOPUNIT的物体，会持续对周围物体判定可燃烧性；（TroopUnit可以引燃周边物体）
    /// 持续判断，直到燃料消尽；
    /// </summary>
    public virtual IEnumerator BurningFounction()
    {
        // Easily flammable objects smoulder first, showing smoke for onFireEZDelay scaled by
        // ±randomRange (1.6 to 2.4 s with the defaults) before they catch.
        if (fireSetType == FireModel.FireSetType.ONFIREEASILY)
        {
            StartSmoke();
            yield return new WaitForSeconds(onFireEZDelay * Random.Range(1-randomRange, 1+randomRange));
            StopSmoke();
        }
        isOnfire = true;
        StartParticles();
        // SetSelfFire starts this coroutine only after checking that selfTU is present.
        selfTU.UnitSound.CriPlaySound("Unit_Global", "Unit_Global_Catchfire_Person");
        float burnedByAroundIceFuleTotal=0f;
        tUFCB?.StartChaos();
        // The loop has three exits: fuel spent, MAXFULEPERSET burned in this burn, or StopSelfFire
        // clearing isOnfire. With the defaults (fuel 100, about 10 per tick, cap 50), a burn lasts
        // about five ticks and a second burn can use the rest.
        while (leftFule>0&&burnedByAroundIceFuleTotal<fireModelData.MAXFULEPERSET&&isOnfire)
        {
            yield return new WaitForSeconds(fireModelData.TIMECD * Random.Range(1-randomRange, 1+randomRange));
            float tempRandom =Random.Range(1-randomRange, 1+randomRange);
            // Damage is FIRESPEED / FIREDEBUFFNERFRATE × the tick's random factor, truncated, so
            // 10 / 1 × 1.15 deals 11. NOHPMODEL objects take no damage but still spend fuel and
            // spread fire.
            if (selfIUH?.IsUnitAlive == true)
            {
                switch (unitHealthType)
                {
                    case FireModel.UnitHealthType.NOHPMODEL:
                        break;
                    case FireModel.UnitHealthType.TROOPUNIT:
                        selfTU.TakeDamage(
                            (int)(fireModelData.FIRESPEED / fireModelData.FIREDEBUFFNERFRATE*tempRandom),
                            null);
                        burnedHP =burnedHP+ fireModelData.FIRESPEED / fireModelData.FIREDEBUFFNERFRATE*tempRandom;
                        break;
                    case FireModel.UnitHealthType.IUNITHEATH:
                        selfIUH.TakeDamage((int)(fireModelData.FIRESPEED/fireModelData.FIREDEBUFFNERFRATE*tempRandom)); 
                        burnedHP =burnedHP+ fireModelData.FIRESPEED / fireModelData.FIREDEBUFFNERFRATE*tempRandom;
                        break;
                }
            }
            // With KEEPSETTING, every tick re-applies buildup to everything in fireAbleAround.
            // Without it, fire spreads only when something enters the trigger while this object
            // burns.
            if (fireModelData.KEEPSETTING)
            {
                foreach (var otherFireObj in fireAbleAround)
                {
                    SetOtherFire(otherFireObj,tempRandom);
                }
            }

            leftFule -= (int)(fireModelData.FIRESPEED *tempRandom);
            burnedByAroundIceFuleTotal += (int)(fireModelData.FIRESPEED * tempRandom);
        }
        // This cleanup also runs after StopSelfFire, because the loop condition reads isOnfire.
        // Clearing fireCoroutine lets the object be lit again while fuel remains.
        tUFCB?.StopChaos();
        selfTU.UnitSound.Stop();
        StopParticles();
        isOnfire =false;
        fireCoroutine = null;
    }

    /// <summary>
    /// Applies FIREDEBUFFATK × rate as buildup to a neighbour. No source ever affects a FIREBULLET
    /// target. A FIREBULLET source skips targets in its own group but always affects a target with
    /// groupID -1. A TROOPUNIT source reaches other TROOPUNITs only during its own ez2fire window.
    /// </summary>
    bool SetOtherFire(OnFire otherFireObj,float rate)
    {
        if (null == selfTU || !selfTU.InChargeOfThisView) return true;
        // With the defaults, one hit adds 8, which is below the threshold of 10, so a TROOPUNIT
        // target needs a second hit before the first has decayed.
        switch (fireSetType)
        {
            case FireModel.FireSetType.FIREBULLET:
                if (otherFireObj.groupID == -1 || otherFireObj.groupID != groupID)
                {
                    switch (otherFireObj.fireSetType)
                    {
                        case FireModel.FireSetType.FIREBULLET:
                            break;
                        case FireModel.FireSetType.ONFIREEASILY:
                            otherFireObj.SetSelfFire((int)(fireModelData.FIREDEBUFFATK * rate));
                            break;
                        case FireModel.FireSetType.TROOPUNIT:
                            otherFireObj.SetSelfFire((int)(fireModelData.FIREDEBUFFATK * rate));
                            break;
                    }
                }

                break;
            case FireModel.FireSetType.ONFIREEASILY:
                switch (otherFireObj.fireSetType)
                {
                    case FireModel.FireSetType.FIREBULLET:
                        break;
                    case FireModel.FireSetType.ONFIREEASILY:
                        otherFireObj.SetSelfFire((int)(fireModelData.FIREDEBUFFATK * rate));
                        break;
                    case FireModel.FireSetType.TROOPUNIT:
                        otherFireObj.SetSelfFire((int)(fireModelData.FIREDEBUFFATK * rate));
                        break;
                }

                break;
            case FireModel.FireSetType.TROOPUNIT:
                switch (otherFireObj.fireSetType)
                {
                    case FireModel.FireSetType.FIREBULLET:
                        break;
                    case FireModel.FireSetType.ONFIREEASILY:
                        otherFireObj.SetSelfFire((int)(fireModelData.FIREDEBUFFATK * rate));
                        break;
                    case FireModel.FireSetType.TROOPUNIT:
                        if(ez2fire) otherFireObj.SetSelfFire((int)(fireModelData.FIREDEBUFFATK * rate));
                        break;
                }
                
                break;
        }
        return false;
    }
    private void OnTriggerEnter(Collider other)
    {
        var otherFireObj = other.gameObject.GetComponent<OnFire>();
        
        if (otherFireObj != null)
        {
            // The neighbour is recorded before the bullet check, so a bullet that has already hit
            // still spreads to it on later ticks when KEEPSETTING is on.
            fireAbleAround.Add(otherFireObj);

            // A FIREBULLET acts only on the first other-group target it touches, and later ones
            // return here. Same-group targets skip this check, but SetOtherFire ignores them
            // anyway.
            if (fireSetType == FireModel.FireSetType.FIREBULLET)
            {
                if (otherFireObj.groupID == -1 || otherFireObj.groupID != groupID)
                {
                    if (bulletHited) return;
                    bulletHited = true;
                }
            }
            if (isOnfire) 
            { 
                SetOtherFire(otherFireObj,1f);
            }
        }
    }

    private void OnTriggerExit(Collider other)
    {
        var otherFireObj = other.gameObject.GetComponent<OnFire>();
        if (otherFireObj != null)
        {
            // Each exit removes one entry, matching one Add per enter, so an object with several
            // colliders is listed once per overlapping collider.
            fireAbleAround.Remove(otherFireObj);
        }
    }

    public bool SetSelfFire(int debuffATK)
    {
        // Without an in-charge TroopUnit this returns true, the same value as a successful
        // ignition.
        if (null == selfTU || !selfTU.InChargeOfThisView) return true;
        // While burning, new buildup is ignored, so fireDebuffTotal stays where the ignition reset
        // it.
        if (isOnfire == false && fireCoroutine.IsNull())
        {
            // The buildup is divided by FIREDEBUFFNERFRATE and truncated, so a hit of 8 at rate 2
            // adds 4.
            float fireSpeed =  debuffATK/ fireModelData.FIREDEBUFFNERFRATE;
            if(leftFule > 0) //没点着且燃料可烧的情况下
            {
                switch (fireSetType)
                {
                    case FireModel.FireSetType.FIREBULLET:
                        fireCoroutine = StartCoroutine(BurningFounction());
                        return true;
                    case FireModel.FireSetType.ONFIREEASILY:
                        fireCoroutine = StartCoroutine(BurningFounction());
                        return true;
                    case FireModel.FireSetType.TROOPUNIT:
                        if(ez2fire)
                        {
                            fireCoroutine = StartCoroutine(BurningFounction()); 
                            fireDebuffTotal = 0;
                            return true;
                        }
                        else 
                        {
                            fireDebuffTotal += (int) fireSpeed;
                            if (debuffDecreaseCoroutine == null)
                            {
                                debuffDecreaseCoroutine = StartCoroutine(FireDebuffDecrease());
                            }
                            // With the defaults, a hit of 8 decays to 7 after one TIMECD, and a
                            // second hit makes 15. That reaches the threshold of 10 and ignites,
                            // and the total resets to 0.
                            if (fireDebuffTotal >= fireModelData.DEBUFFTHRESHOLD)
                            {
                                fireCoroutine = StartCoroutine(BurningFounction());
                                fireDebuffTotal = 0;
                                return true;
                            }
                        }
                        break;
                }
            }
        }

        return false;
    }
    public bool StopSelfFire()
    {
        // This only clears the flag. The burn loop finishes its current wait, applies one more
        // damage and spread step, then exits and runs its cleanup.
        if (isOnfire)
        {
            isOnfire = false;
            return true;
        }
        return false;
    }

    private void OnDestroy()
    {
        // Starts the timed stop and destroy of the fire and smoke objects, which are instantiated
        // separately and are not children of this object.
        StopParticles();
        StopSmoke();
    }
}
