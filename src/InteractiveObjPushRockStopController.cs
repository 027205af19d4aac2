/*
 * Brings a pushed rigidbody to rest on a grid and handles crash destruction. A stop point is
 * predicted from speed and a constant deceleration, then snapped to multiples of gridSize. The
 * braking coroutine slows the body, keeps it on one grid line, steers it onto the snapped point,
 * then makes it kinematic. The crash coroutine turns off nav-mesh obstacles while the body moves
 * and destroys it with splash damage if velocity changes sharply within one physics step. Each
 * coroutine's handle is cleared when it finishes, so it can be started again.
 */
using Mivador.Unit;
using Rewired.ComponentControls.Data;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.AI;

public class InteractiveObjPushRockStopController : MonoBehaviour
{
    Rigidbody rigidBody;
    Coroutine moveForceCor;
    Coroutine destroyCor;
    public InteractiveObjPushRock pushRock;
    public ShakeRock shakeRock;
    public bool isControlling;
    public GameObject destroyPrefab;
    /// <summary>
    /// Assumed deceleration used in stop prediction; speed is divided by it, so it must not be
    /// zero.
    /// </summary>
    public float deceleration = 1;
    public float gridSize = 2.5f;
    public float destroyDeltaSpeed = 10;
    /// <summary>
    /// Braking force is mass times this, so the slowdown is the same whatever the mass.
    /// </summary>
    public float obsForce = 2.0f;
    public float stopShakeTime = 0.5f;
    public float stopShakeDistance = 0.2f;
    public float stopShakeRotate = 10;
    /// <summary>
    /// Rounds one coordinate to the nearest grid line: with gridSize 2.5, 6.0 / 2.5 = 2.4 rounds to
    /// 2 and gives 5.0.
    /// </summary>
    public float NormalizeFloat(float number)
    {
        return Mathf.Round(number / gridSize) * gridSize;
    }

    /// <summary>
    /// Snaps the predicted stop point to the grid. If the snapped point lies behind this object's
    /// horizontal position along the velocity, it moves one cell forward, so the target is not
    /// behind the motion; the check uses transform.position, not currentPosition.
    /// </summary>
    public Vector3 NormalizedDetectStopPosition(Vector3 currentPosition,Vector3 currentVector)
    {
        Vector3 returnPosition =  NormalizePosition(DetectStopPosition(currentPosition, currentVector));
        //当前速度与方向相反，且出于网格之中,将偏移向其方向偏移一格
        if(Vector3.Dot(returnPosition - new Vector3(0, returnPosition.y, 0) - (transform.position - new Vector3(0, transform.position.y, 0)), currentVector.normalized) < -0.1f)
        {
            returnPosition = NormalizePosition(returnPosition + currentVector.normalized * gridSize);
        }
        return returnPosition;
    }

    /// <summary>
    /// Stopping distance v²/(2a): speed 5 with deceleration 1 gives 25 / 1 / 2 = 12.5 units along
    /// the velocity; zero velocity returns the input position.
    /// </summary>
    public Vector3 DetectStopPosition(Vector3 currentPosition, Vector3 currentVector)
    {
        float magnitude = currentVector.magnitude;
        float stopDistance = (magnitude * magnitude / deceleration) / 2;
        return currentPosition + currentVector.normalized * stopDistance;
    }

    void Awake()
    {
        rigidBody = GetComponent<Rigidbody>();
    }

    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// Does nothing while braking is already running, so repeated calls cannot stack forces.
    /// </summary>
    public void StartMovingForceCor()
    {
        if (moveForceCor == null)
        {
            moveForceCor = StartCoroutine(MovingForceFounction());
        }
        return;
    }

    /// <summary>
    /// Snaps all three axes, height included.
    /// </summary>
    public Vector3 NormalizePosition(Vector3 inputPosition)
    {
        return ((Vector3)Vector3Int.RoundToInt(inputPosition / gridSize)) * gridSize;
    }

    private void OnCollisionEnter(Collision collision)
    {
    }

    //移动的时候改变位置，防止卡住
    IEnumerator MovingForceFounction()
    {
        // Phase one waits until a real push has raised speed above 1.2.
        while (rigidBody.velocity.magnitude < 1.2f)
        {
            yield return new WaitForFixedUpdate();
        }
        // Phase two brakes against horizontal velocity while speed exceeds 1. When horizontal
        // speed is above 0.5, it snaps the axis across the motion to the grid, so a rock moving
        // mostly along x has its z snapped, and otherwise its x.
        while (rigidBody.velocity.magnitude > 1f)
        {
            Vector3 horizontalVelocity = rigidBody.velocity - Vector3.up * rigidBody.velocity.y;
            rigidBody.AddForce(-horizontalVelocity.normalized * rigidBody.mass * obsForce);
            if ((rigidBody.velocity - new Vector3(0, rigidBody.velocity.y, 0)).magnitude > 0.5f)
            {
                Vector3 tempDir = (rigidBody.velocity - new Vector3(0,rigidBody.velocity.y,0)).normalized;
                if(Mathf.Abs(tempDir.x) > Mathf.Abs(tempDir.z))
                {
                    rigidBody.transform.position = new Vector3(rigidBody.transform.position.x, rigidBody.transform.position.y, NormalizeFloat(rigidBody.transform.position.z));
                }
                else
                {
                    rigidBody.transform.position = new Vector3(NormalizeFloat(rigidBody.transform.position.x), rigidBody.transform.position.y, rigidBody.transform.position.z);
                }
            }
            yield return new WaitForFixedUpdate();
        }
        // Phase three repeats until the snapped stop point is within 0.05 of the current position
        // horizontally, ignoring height.
        while ((NormalizedDetectStopPosition(rigidBody.transform.position, rigidBody.velocity) - this.transform.position - new Vector3(0, (NormalizedDetectStopPosition(rigidBody.transform.position, rigidBody.velocity) - this.transform.position).y, 0)).magnitude > 0.05f)
        {
            // The push is the gap between the snapped and raw predicted stop points, flattened and
            // raised to at least 0.5; a zero gap stays zero because normalizing it yields zero.
            Vector3 tempAddforcevec = NormalizedDetectStopPosition(rigidBody.transform.position, rigidBody.velocity) - DetectStopPosition(rigidBody.transform.position, rigidBody.velocity);
            tempAddforcevec.y = 0;
            Vector3 tempAddforcevec2 = tempAddforcevec.magnitude < 0.5f ? tempAddforcevec.normalized * 0.5f : tempAddforcevec;
            // Physics.gravity points down, so subtracting half of mass times gravity adds lift
            // that cancels half the weight while the rock is steered.
            rigidBody.AddForce(tempAddforcevec2 * 30 * rigidBody.mass - rigidBody.mass * Physics.gravity/2);
            yield return new WaitForFixedUpdate();
        }
        // Freezes the body and clears the handle so StartMovingForceCor can run again.
        rigidBody.isKinematic = true;
        rigidBody.constraints = RigidbodyConstraints.None;
        moveForceCor = null;
        yield return null;
    }

    /// <summary>
    /// Casts along the velocity, as far as the predicted stopping distance, against the Ground
    /// layer; returns null when nothing is hit.
    /// </summary>
    Transform DetectWall()
    {
        float magnitude = rigidBody.velocity.magnitude;
        float stopDistance = (magnitude * magnitude / deceleration) / 2;
        Ray ray = new Ray(transform.position, rigidBody.velocity);
        RaycastHit hit = new RaycastHit();
        Physics.Raycast(transform.position, rigidBody.velocity, out hit, stopDistance, LayerMask.GetMask("Ground"));
        return hit.transform;
    }

    public void StartDestroyCrashCor(Vector3 moveVector)
    {
        if (destroyCor == null)
        {
            destroyCor = StartCoroutine(DestroyAfterStopOrCrash(moveVector));
        }
        return;
    }

    /// <summary>
    /// Runs only when pushRock.isBall. Over the first half of stopShakeTime, the offset eases out
    /// by 2p - p² to stopShakeDistance and to stopShakeRotate degrees of tilt about the axis across
    /// the motion. Over the second half it falls linearly to zero. With stopShakeTime 0.5, at 0.125
    /// s p is 0.5 and the offset is 0.75 of the full amount.
    /// </summary>
    IEnumerator StopingShak(Vector3 stopingVector)
    {
        float timeTemp = Time.time;
        if (pushRock.isBall)
        {
            Vector3 positionTemp = transform.position;
            Quaternion rotationTemp = transform.rotation;
            while (Time.time - timeTemp < stopShakeTime/2)
            {
                float percentage = (Time.time - timeTemp) / (stopShakeTime / 2);
                transform.position = positionTemp + stopingVector.normalized * stopShakeDistance * (2 * percentage - percentage * percentage);
                transform.rotation = Quaternion.Euler(Vector3.Cross(Vector3.up, stopingVector.normalized) * stopShakeRotate * (2 * percentage - percentage * percentage)) * rotationTemp;
                yield return new WaitForFixedUpdate();
            }
            while (Time.time - timeTemp <= stopShakeTime)
            {
                float percentage = (stopShakeTime - (Time.time - timeTemp)) / (stopShakeTime / 2);
                transform.position = positionTemp + stopingVector.normalized * stopShakeDistance * percentage;
                transform.rotation = Quaternion.Euler(Vector3.Cross(Vector3.up, stopingVector.normalized) * stopShakeRotate * percentage) * rotationTemp;
                yield return new WaitForFixedUpdate();
            }
            transform.position = positionTemp;
            transform.rotation = rotationTemp;
            yield return null;
        }
    }

    IEnumerator DestroyAfterStopOrCrash(Vector3 moveVector)
    {
        bool shouldDestroy = false;
        // Obstacles, including those on inactive children, are turned off so they do not carve the
        // nav mesh while the rock moves; they are turned back on after the loop.
        var navObstacles = pushRock.gameObject.GetComponentsInChildren<NavMeshObstacle>(true);
        foreach (var navObstacle in navObstacles)
        {
            navObstacle.enabled = false;
        }

        bool isFirstFrame = true;

        Vector3 tempVelocity = rigidBody.velocity;

        // Skips one physics step, then waits for speed 0.1, so the start from rest is not compared
        // as a crash.
        yield return new WaitForFixedUpdate();
        while (rigidBody.velocity.magnitude < 0.1f)
        {
            yield return new WaitForFixedUpdate();
        }
        while (true)
        {
            if (isFirstFrame)
            {
                tempVelocity = rigidBody.velocity;
                isFirstFrame = false;
                yield return new WaitForFixedUpdate();
                continue;
            }
            // Velocity falling from 12 to 0 in one step changes it by 12, which exceeds the
            // default 10 and counts as a crash.
            if((tempVelocity - rigidBody.velocity).magnitude > destroyDeltaSpeed)
            {
                MakeDamage(3);
                GameObject destroyEffectTemp = Instantiate(destroyPrefab, transform.position, transform.rotation);
                destroyEffectTemp.transform.localScale = 5 * Vector3.one;
                destroyEffectTemp.GetComponent<Rigidbody>().velocity = tempVelocity/2;
                shouldDestroy = true;
            }
            else
            {
                tempVelocity = rigidBody.velocity;
                // Keeps watching while the body is dynamic and moving. Becoming kinematic, as
                // braking does at its end, or dropping below 0.001 ends the loop without
                // destruction.
                if (rigidBody.isKinematic == false)
                {
                    if (rigidBody.velocity.magnitude >= 0.001f)
                    {
                        yield return new WaitForFixedUpdate();
                        continue;
                    }
                }
            }
            break;
        }
        rigidBody.constraints = RigidbodyConstraints.None;
        foreach(var navObstacle in navObstacles)
        {
            navObstacle.enabled = true;
        }
        if (shouldDestroy)
        {
            Destroy(pushRock.gameObject);
            Destroy(gameObject);
        }
        destroyCor = null;
        yield return null;
    }

    /// <summary>
    /// Immediate destruction: debris gets one eighth of the given velocity, and both the pushRock
    /// object and this one are removed.
    /// </summary>
    public void DestroyThisRock(Vector3 speed)
    {
        GameObject destroyEffectTemp = Instantiate(destroyPrefab, transform.position, transform.rotation);
        destroyEffectTemp.transform.localScale = 5 * Vector3.one;
        destroyEffectTemp.GetComponent<Rigidbody>().velocity = speed / 8;
        Destroy(pushRock.gameObject);
        Destroy(gameObject);
    }

    private void OnDisable()
    {
        rigidBody.constraints = RigidbodyConstraints.None;
    }

    /// <summary>
    /// Damage and push fall off linearly with distance to each unit's body: with radius 3 and
    /// distance 1, damage is 2 × 500 = 1000 and the force is 2 × mass × 50.
    /// </summary>
    private void MakeDamage(float radius)
    {
        var listTemp = Physics.OverlapSphere(transform.position, radius, LayerMask.GetMask("Reveal")).ToList();
        foreach(var i in listTemp)
        {
            var unitRevealTemp = i.GetComponent<TroopUnitRevealBase>();
            if (unitRevealTemp != null && unitRevealTemp.TU != null)
            {
                unitRevealTemp.TU.TakeDamage((radius - (transform.position - unitRevealTemp.TU.Rig.transform.position).magnitude) * 500, transform, Mivador.Unit.DamageTypeEnum.NONE);
                unitRevealTemp.TU.Rig.AddExplosionForce((radius - (transform.position - unitRevealTemp.TU.Rig.transform.position).magnitude) * unitRevealTemp.TU.Rig.mass * 50,transform.position,radius);
            }
        }
    }
}
