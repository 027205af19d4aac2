/*
 * Simulates buoyancy for objects carrying FloatingObj inside this trigger volume and drives their
 * water effects. OnTriggerEnter registers the object, spawns moving-wave, optional standing-wave
 * and splash effects parented to the water, and slows any TroopUnit by 30% of its base speed.
 * OnTriggerExit undoes the slowdown, clears drag and schedules effect removal. FixedUpdate first
 * drops destroyed or inactive entries, then applies upward force, drag and righting torque scaled
 * by how deep each object sits, and plays, stops and moves its effects. The list and both
 * dictionaries share FloatingObj keys and must be changed together.
 */
using Mivador.Unit;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Water : MonoBehaviour
{
    [SerializeField]
    public WaterData waterData;
    /// <summary>
    /// Objects that receive buoyancy each physics step; added on enter and removed on exit or once
    /// destroyed or inactive.
    /// </summary>
    private List<FloatingObj> floatingObjs = new List<FloatingObj>();
    /// <summary>
    /// The stored ParticleSystem sits under an effect root, and its parent transform is what gets
    /// rotated, scaled, moved and destroyed.
    /// </summary>
    private Dictionary<FloatingObj,ParticleSystem> waveObjEffects = new Dictionary<FloatingObj, ParticleSystem>();
    /// <summary>
    /// Filled only when waterData.STANDINGWAVE is set, so lookups must tolerate a missing key.
    /// </summary>
    private Dictionary<FloatingObj,ParticleSystem> standingWaveEffects = new Dictionary<FloatingObj, ParticleSystem>();
    private Rigidbody WaterBody;
    private void Awake()
    {
        // This Rigidbody's transform supplies the water's up direction, surface plane and parent
        // for effects, so it must exist before any trigger fires.
        WaterBody = GetComponent<Rigidbody>();
    }

    /// <summary>
    /// Water info
    /// </summary>
    /// <param name="other"></param>
    private void OnTriggerEnter(Collider other)
    {
        // Only a collider on the same GameObject as FloatingObj counts; other colliders return
        // early.
        FloatingObj temp = other.gameObject.GetComponent<FloatingObj>();

        if(temp == null)
        {
            return;
        }

        temp.inWater = true;
        // Each object must enter only once before it exits, because Dictionary.Add below throws if
        // the FloatingObj is already a key.
        floatingObjs.Add(temp);
        //Instantiate Effect

                
        //mov wave
        ParticleSystem waveEffect = 
            Instantiate(waterData.MOVINGWAVE, GetSurfacePointLocalPos(temp.transform.position, temp.floatingData.OBJHIGHT),
                WaterBody.transform.rotation*Quaternion.Euler(Vector3.up*Random.Range(0f,360f)), WaterBody.transform).GetComponentInChildren<ParticleSystem>();
        // The random yaw given at Instantiate is discarded here, aligning the effect root with the
        // water; its size follows SPRAYSIZERATE.
        waveEffect.gameObject.transform.parent.localRotation = Quaternion.identity;
        waveEffect.gameObject.transform.parent.localScale = temp.floatingData.SPRAYSIZERATE*Vector3.one;
        waveObjEffects.Add(temp,waveEffect);
        // Starts stopped; FixedUpdate plays it only while the object sits in the partially
        // submerged band.
        waveEffect.Stop();

        //stating wave
        if(waterData.STANDINGWAVE != null)
        {
            ParticleSystem standingWaveEffect = 
                Instantiate(waterData.STANDINGWAVE, GetSurfacePointLocalPos(temp.transform.position, temp.floatingData.OBJHIGHT),
                    WaterBody.transform.rotation*Quaternion.Euler(Vector3.up*Random.Range(0f,360f)), WaterBody.transform).GetComponentInChildren<ParticleSystem>();
            standingWaveEffect.gameObject.transform.parent.localRotation = Quaternion.identity;
            standingWaveEffect.gameObject.transform.parent.localScale = temp.floatingData.SPRAYSIZERATE*Vector3.one;
            standingWaveEffects.Add(temp,standingWaveEffect);
            standingWaveEffect.Stop();
        }

        //Move Speed
        TroopUnit tUnit = other.gameObject.GetComponentInParent<TroopUnit>();
        if(tUnit != null)
        {
            // Enhanced drops by 30% of Org (Org 5 lowers it by 1.5), and OnTriggerExit adds the
            // same amount back so an enter and exit cancel out.
            tUnit.AgentSpeed.Enhanced -= 0.3f * tUnit.AgentSpeed.Org;
            tUnit.Agent.speed = tUnit.AgentSpeed.Value;
        }
            
        //splash
        GameObject splashEffect = 
            Instantiate(waterData.BIGSPRAY, GetSurfacePointLocalPos(temp.transform.position, temp.floatingData.OBJHIGHT),
                WaterBody.transform.rotation*Quaternion.Euler(Vector3.up*Random.Range(0f,360f)), WaterBody.transform);

        // Spray size is the square root of the speed along the water's up axis, capped at 2, with
        // anything under 0.5 set to 0. For example, 9 m/s gives 2, 1 m/s gives 1, and 0.16 m/s
        // gives 0, so no spray shows.
        float sprayRate = Mathf.Sqrt(Mathf.Abs(Vector3.Dot(temp.rigidBody.velocity,WaterBody.transform.rotation*Vector3.up)));
        sprayRate = sprayRate >2 ? 2f : sprayRate;
        sprayRate = sprayRate < 0.5 ? 0 : sprayRate;

        // The splash prefab needs at least one child, since the scale goes on child 0.
        splashEffect.transform.GetChild(0).localScale = Vector3.one * sprayRate * temp.floatingData.MAXFLOATRATE * temp.floatingData.SPRAYSIZERATE;

        splashEffect.GetComponentInChildren<ParticleSystem>().Play();
        

    }

    /// <summary>
    /// Water info
    /// </summary>
    /// <param name="other"></param>
    private void OnTriggerExit(Collider other)
    {
        FloatingObj temp = other.gameObject.GetComponent<FloatingObj>();


        if(temp == null)
        {
            return;
        }

        TroopUnit tUnit = other.gameObject.GetComponentInParent<TroopUnit>();
        if(tUnit != null)
        {
            tUnit.AgentSpeed.Enhanced += 0.3f * tUnit.AgentSpeed.Org;
            tUnit.Agent.speed = tUnit.AgentSpeed.Value;
        }
            
            
        // The exit runs in reverse order of the enter: speed is restored, the object is
        // unregistered, physics is reset and effects are removed.
        temp.inWater = false;
        
        floatingObjs.Remove(temp);
        temp.rigidBody.AddForce(Vector3.zero, ForceMode.Force);
        // Drag and angular drag are set to 0 on leaving, whatever values the body had before
        // entering.
        temp.rigidBody.angularDrag = 0.0f;
        temp.rigidBody.drag = 0.0f;

        //wave
        if(waveObjEffects.TryGetValue(temp,out ParticleSystem waveEffect))
        {
            // The moving wave gets 5 seconds for its particles to fade, while the standing wave is
            // removed after a zero-second wait.
            StartCoroutine(DestroyEffectAfterNs(waveEffect, 5f));
        }
        // The entries are dropped at once even while destruction is pending, so a quick re-entry
        // can Add fresh effects.
        waveObjEffects.Remove(temp);
        //standing wave
        if(standingWaveEffects.TryGetValue(temp,out ParticleSystem standingWaveEffect))
        {
            StartCoroutine(DestroyEffectAfterNs(standingWaveEffect, 0f));
        }
        standingWaveEffects.Remove(temp);
        
    


    }

    private void FixedUpdate()
    {
        // Objects destroyed or deactivated while in the water get no exit event, so drop them here.
        for(int i = floatingObjs.Count - 1; i >= 0; i--)
        {
            // Unity's == reports a destroyed FloatingObj as null, yet the reference still works as
            // a dictionary key, so its effects can be found and removed.
            FloatingObj gone = floatingObjs[i];
            if(gone != null && gone.gameObject.activeInHierarchy)
            {
                continue;
            }
            // The loop runs backward so RemoveAt does not shift entries that are still unvisited.
            floatingObjs.RemoveAt(i);
            if(waveObjEffects.TryGetValue(gone, out ParticleSystem goneWave))
            {
                StartCoroutine(DestroyEffectAfterNs(goneWave, 0f));
            }
            waveObjEffects.Remove(gone);
            if(standingWaveEffects.TryGetValue(gone, out ParticleSystem goneStanding))
            {
                StartCoroutine(DestroyEffectAfterNs(goneStanding, 0f));
            }
            standingWaveEffects.Remove(gone);
        }

        foreach(FloatingObj floatingObj in floatingObjs)
        {
            Vector3 localFloatForce = Vector3.zero;
            // Lift and drag go to the nearest Rigidbody up the hierarchy, while torque, speed
            // checks and lastFramePosition use floatingObj.rigidBody.
            Rigidbody rigidbody = floatingObj.gameObject.GetComponentInParent<Rigidbody>();
            // The value falls as the object rises in the water's frame. The band 0 < delta <
            // OBJHIGHT is treated as partly submerged, and floatRate = delta/OBJHIGHT; for
            // example, OBJHIGHT 0.1 and delta 0.03 give 0.3.
            float  deltaWaterHight =  WaterBody.gameObject.transform.localPosition.y -(WaterBody.gameObject.transform.worldToLocalMatrix * rigidbody.gameObject.transform.position).y+floatingObj.floatingData.OBJHIGHT/2-waterData.SURFACEHIGHT;
            float floatRate = deltaWaterHight/floatingObj.floatingData.OBJHIGHT;


            if(0 < deltaWaterHight && deltaWaterHight < floatingObj.floatingData.OBJHIGHT)
            {
                Vector3 objUpAxis = floatingObj.rigidBody.gameObject.transform.rotation * floatingObj.floatingData.FLOATINGROTATION.normalized;
                // The cross product turns the chosen object axis toward water-up and vanishes once
                // they align. Its weight |1-|r/2-0.5|| rises from 0.5 at floatRate 0 to 0.75 at
                // 0.5 and 1 at 1.
                floatingObj.rigidBody.AddTorque(Vector3.Cross(objUpAxis, WaterBody.gameObject.transform.rotation * Vector3.up) * Mathf.Abs(1f - Mathf.Abs(floatRate / 2f - 0.5f)) * floatingObj.floatingData.FLOATINGROTATIONFOCE);

                if(waveObjEffects.TryGetValue(floatingObj, out ParticleSystem waveEffect))
                {
                    if(!waveEffect.isPlaying)
                    {
                        waveEffect.Play();
                    }
                    // Each step the effect is moved to where a line along the water's up axis
                    // through the object meets the surface plane.
                    waveEffect.gameObject.transform.parent.position = GetSurfacePointLocalPos(floatingObj.gameObject.transform.position, waterData.SURFACEHIGHT+0.1f);
                }
                if(standingWaveEffects.TryGetValue(floatingObj, out ParticleSystem standingWaveEffect))
                {
                    // Speed is the distance since the last step divided by Time.deltaTime. For
                    // example, 0.0001 units over 0.02 s gives 0.005, under 0.01, so the standing
                    // wave plays; anything at or above 0.01 stops it.
                    if((floatingObj.rigidBody.transform.position - floatingObj.lastFramePosition).magnitude/Time.deltaTime < 0.01f) 
                    {
                        if(!standingWaveEffect.isPlaying)
                        {
                            standingWaveEffect.Play();
                        }
                    }
                    else if((floatingObj.rigidBody.transform.position - floatingObj.lastFramePosition).magnitude/Time.deltaTime >= 0.01f)
                    {
                        if(standingWaveEffect.isPlaying)
                        {
                            standingWaveEffect.Stop();
                        }
                    }
                    standingWaveEffect.gameObject.transform.parent.position = GetSurfacePointLocalPos(floatingObj.gameObject.transform.position, waterData.SURFACEHIGHT+0.1f);
                }
            }
            else
            {
                // Outside the band both effects are stopped, and checking isStopped first avoids
                // calling Stop on every step.
                if(waveObjEffects.TryGetValue(floatingObj, out ParticleSystem waveEffect) && !waveEffect.isStopped)
                {
                    waveEffect.Stop();
                }
                if(standingWaveEffects.TryGetValue(floatingObj, out ParticleSystem standingWaveEffect) && !standingWaveEffect.isStopped)
                {
                    standingWaveEffect.Stop();
                }
            }
            
            
            
            // Clamping delta to [0, OBJHIGHT] keeps floatRate in [0,1]; an object deeper than
            // OBJHIGHT gets full lift and one above the surface gets none.
            deltaWaterHight = deltaWaterHight<0? 0 : deltaWaterHight;
            deltaWaterHight = deltaWaterHight>floatingObj.floatingData.OBJHIGHT?floatingObj.floatingData.OBJHIGHT : deltaWaterHight;
            floatRate = deltaWaterHight/floatingObj.floatingData.OBJHIGHT;
            floatRate = floatRate>1?1:floatRate;
            // Lift acts along water-up with size floatRate·DENSITY·MAXFLOATRATE; for example,
            // 0.5·20·1 gives a force of 10.
            localFloatForce = WaterBody.gameObject.transform.rotation * Vector3.up * floatRate * waterData.DENSITY*floatingObj.floatingData.MAXFLOATRATE;
            float dragCoefficient = floatingObj.floatingData.DRAGRATE * waterData.VISCOSITY * floatRate;

            
            rigidbody.AddForce(localFloatForce,ForceMode.Force);
            // Both drags scale with immersion, so a registered object that is out of the water has
            // its drag set to 0.
            rigidbody.angularDrag = floatRate*floatingObj.floatingData.DRAGRATE * waterData.VISCOSITY;
            rigidbody.drag = dragCoefficient;

            // This must run after the speed check above, because it becomes the previous position
            // for the next step.
            floatingObj.lastFramePosition = floatingObj.rigidBody.transform.position;
        }
    }

    
    

    /// <summary>
    /// Returns a world-space point on the plane lying SURFACEHIGHT along water-up from the water's
    /// position. It casts downward along the water's axis first and uses the upward ray when the
    /// downward one misses.
    /// </summary>
    private Vector3 GetSurfacePointLocalPos(Vector3 worldPos, float hight) 
    {
        Plane surface = new Plane(WaterBody.gameObject.transform.rotation * Vector3.up,WaterBody.gameObject.transform.position+WaterBody.gameObject.transform.rotation*(Vector3.up * waterData.SURFACEHIGHT));
        Ray raycastDown = new Ray(worldPos, WaterBody.gameObject.transform.rotation * Vector3.down);
        Ray raycastUp = new Ray(worldPos, WaterBody.gameObject.transform.rotation * Vector3.up);

        float distance;

        if(surface.Raycast(raycastDown, out distance))
        {
            return raycastDown.GetPoint(distance);
        }
        else
        {
            surface.Raycast(raycastUp, out distance);
            return raycastUp.GetPoint(distance);
        }

    }

    private IEnumerator DestroyEffectAfterNs(ParticleSystem waveEffect, float N)
    {
        yield return new WaitForSeconds(N);
        // Destroys the parent of the particle's GameObject, which is the effect root that was
        // scaled and moved, after N seconds of scaled time.
        Destroy(waveEffect.gameObject.transform.parent.gameObject);
        yield return null;
    }

}
