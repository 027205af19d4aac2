/*
 * A pushable rock. RefreshSelf picks the group of push positions closest by nav path to the
 * working or selected troop. Update watches how many units have reached their positions: it shakes
 * the rock once any have, and starts moveIEnu once pointsChecker.NEEDUNITCOUNT have. moveIEnu
 * slides the rock 2.5 units along the group's forward axis, hands it to physics if the ground
 * vanishes under it, then stops the interacting troops. FixedUpdate keeps this object under the
 * rock, so the positions and ground checks travel with it.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.EventSystems;
using Mivador;
using Mivador.UI;
using Mivador.Unit;

public class InteractiveObjPushRock : InteractiveObjBaseV2
{
    public GameObject ROCKOBJ;    
    private InteractiveObjRockCheckPositions pointsChecker;
    private GameObject targetGroup;
    private Coroutine moveCor;
    private Coroutine shakeCor;
    private ShakeRock shakeRock;
    private Rigidbody rigidBody;
    /// <summary>
    /// FixedUpdate uses this to place this object at the bottom of the rock.
    /// </summary>
    public float RockRadius = 1.15f;
    public int NEEDUNITCOUNT = 3;
    /// <summary>
    /// Refilled from pointsChecker on each refresh; workers standing on these positions do not
    /// count toward the push.
    /// </summary>
    public List<GameObject> inactivePostions = new List<GameObject>();
    public InteractiveObjPushRockStopController rockController;

    public bool isBall = false;
    /// <summary>
    /// When true, the ground checks inside both slide phases are skipped, so the rock finishes its
    /// scripted slide; the check after the slide still runs.
    /// </summary>
    public bool floatFall = false;
    public List<ParticleSystem> pushSmokeParticle;
    public GameObject pushSmokeObj;
    public override string _interactiveObjType { get => "INTERACTIVE_PUSHROCK"; set { } }
    protected override void Start()
    {
        base.Start();
        // The rock is detached because FixedUpdate moves this object to follow it; as a child, the
        // rock would be carried along by that move.
        ROCKOBJ.transform.SetParent(transform.parent);
    }
    protected override void Awake()
    {
        // Particles are collected, including inactive ones, and stopped at once, so smoke only
        // plays after a push starts.
        pushSmokeObj.SetActive(true);
        pushSmokeParticle = pushSmokeObj.GetComponentsInChildren<ParticleSystem>(true).ToList();
        foreach (var p in pushSmokeParticle)
        {
            p.Stop();
        }
        rigidBody = ROCKOBJ.GetComponent<Rigidbody>();
        base.Awake();
        pointsChecker = GetComponentInChildren<InteractiveObjRockCheckPositions>();
        shakeRock = ROCKOBJ.GetComponentInChildren<ShakeRock>();
    }

    public override void RefreshSelf()
    {
        RefreshChilds();
        base.RefreshSelf();
        
        // Reached units are reset on each refresh, so arrivals are counted again against the new
        // positions.
        _ReachedTU = new List<TroopUnit>();
        inactivePostions = new List<GameObject>();
        inactivePostions.AddRange(pointsChecker.inactivePosition);

        _freeInteractivePositions = new List<GameObject>();
        _interactivePositions = new List<GameObject>();
        var path = new NavMeshPath();
        var minDistance = new List<float>();
        var minDis = float.MaxValue;

        List<GameObject> reachablePoints = new List<GameObject>();
        // Path lengths use the first working troop's agent, or the selected troop's agent when
        // there is none.
        if (_workingTroops.Count > 0 || Singleton<TroopMgr>.shared.TroopSelected != null)
        {
            if (_workingTroops.Count > 0 || Singleton<TroopMgr>.shared.TroopSelected != null)
            {
                NavMeshAgent agentUsed = null;
                if (_workingTroops.Count > 0)
                {
                    agentUsed = _workingTroops[0]?._troop.Agent;
                }
                if (agentUsed == null && Singleton<TroopMgr>.shared.TroopSelected != null)
                {
                    agentUsed = Singleton<TroopMgr>.shared.TroopSelected.Agent;
                }

                foreach (var item in pointsChecker.ReachablePositions)
                {
                    if (agentUsed != null && agentUsed.CalculatePath(item.transform.position, path))
                    {
                        if (path.status == NavMeshPathStatus.PathComplete)
                        {
                            var dis = CalculatePathLength(path.corners);
                            // minDistance is indexed with reachablePoints; a failed CalculatePath
                            // adds a null placeholder point so the indices stay aligned.
                            minDis = minDis > dis ? dis : minDis;
                            minDistance.Add(dis);
                            reachablePoints.Add(item);
                        }
                    }
                    else
                    {
                        minDistance.Add(float.MaxValue);
                        reachablePoints.Add(null);
                    }
                }
            }
            // The first point whose length equals the minimum decides the group; for example,
            // lengths [7, 4, 4] pick the second point's group. Only points with a complete path
            // can match, because the others either have no entry or carry a null point.
            for (int i = 0; i < minDistance.Count; i++)
            {
                if (minDistance[i] >= 0 && minDistance[i] == minDis && reachablePoints[i] != null)
                {
                    targetGroup = reachablePoints[i].transform.parent.gameObject;
                    break;
                }
            }
        }
        try
        {
            // Only positions that are both in the chosen group and in reachablePoints are kept, in
            // reachablePoints order and without duplicates.
            if (pointsChecker.positionsInGroup.TryGetValue(targetGroup, out _interactivePositions))
            {
                _interactivePositions = reachablePoints.Intersect(_interactivePositions).ToList();
            }
        }
        catch
        {
        }
        if(_interactivePositions.Count > 0 && markObj != null)
        {
            markObj.transform.rotation = _interactivePositions[0].transform.rotation;
        }
        // Free positions are the kept positions minus those already held in
        // _busyInteractivePositions.
        _freeInteractivePositions.AddRange(_interactivePositions);
        foreach (var posi in _busyInteractivePositions)
        {
            _freeInteractivePositions.Remove(posi);
        }
    }

    private void Update()
    {
        // A non-null moveCor blocks a second start during the one-second wait, before _isActived
        // becomes true.
        if (_ReachedTU.Count >= pointsChecker.NEEDUNITCOUNT && !_isActived && moveCor == null)
        {
            moveCor = StartCoroutine(moveIEnu(ROCKOBJ.transform.position, ROCKOBJ.transform.rotation));
        }
        // The rock shakes while any unit has arrived and no push is running. It is stopped only
        // when no unit is left or a push is active, and never while rockController.isControlling.
        if (_ReachedTU.Count > 0 && !_isActived && !shakeRock.isShaking)
        {
            shakeRock.StartShake();
        }
        else if (_ReachedTU.Count == 0 || _isActived)
        {
            if (shakeRock.isShaking && !rockController.isControlling)
            {
                shakeRock.StopShake();
            }
        }
    }
    private void FixedUpdate()
    {
        var varPos = ROCKOBJ.transform.position + Vector3.down * RockRadius;
        // The height is snapped to multiples of 2.5; for example, a rock at y 3.6 with radius 1.15
        // gives 2.45, which rounds to 2.5.
        varPos.y = Mathf.Round(varPos.y / 2.5f) * 2.5f;
        this.transform.position = varPos;
    }
    private IEnumerator moveIEnu(Vector3 startPos, Quaternion startRot)
    {
        var hasGround = true;
        shakeRock.StartShake();
        pushSmokeObj.transform.rotation = _interactivePositions[0].transform.parent.rotation;
        yield return new WaitForSeconds(1f);
        _isActived = true;
        foreach (var p in pushSmokeParticle)
        {
            p.Play();
        }
        // The count is checked again after the wait; if units left during the shake, the rock does
        // not move and the troops are simply stopped.
        if (_ReachedTU.Count >= pointsChecker.NEEDUNITCOUNT)
        {
            var tgtVector = _interactivePositions[0].transform.parent.rotation * Vector3.forward;
            // i advances by half the frame time, so each 0.5 of i takes about one second. In this
            // first phase the offset along tgtVector is 5*i*i, reaching 1.25 at i = 0.5.
            for (float i = 0; i < 0.5f; i += Time.deltaTime / 2f)
            {
                if (!floatFall && Physics.OverlapSphere(transform.position + Vector3.down * 0.2f, 0.1f, LayerMask.GetMask("Ground")).Length == 0)
                {
                    foreach (var p in pushSmokeParticle)
                    {
                        p.Stop();
                    }
                    hasGround = false;
                    rigidBody.isKinematic = false;
                    // A velocity of 5*i equals the scripted speed at this moment, since 5*i*i
                    // grows at 10*i per unit of i and i moves at half real time. The fall
                    // therefore continues the slide without a jump.
                    rigidBody.velocity = tgtVector * 5f * i;
                    rigidBody.angularVelocity = Vector3.Cross(tgtVector, Vector3.down) * i * 5f;
                    rockController.StartMovingForceCor();
                    rockController.StartDestroyCrashCor(tgtVector);
                    break;
                }
                if(i > 0.5f)
                {
                    i = 0.5f;
                }
                ROCKOBJ.transform.position = startPos + 2 * i * i * (2.5f) * tgtVector;
                if (isBall)
                {
                    // The ball turns by the same easing factor times 90 degrees around the axis
                    // across the push direction.
                    ROCKOBJ.transform.rotation = Quaternion.Euler(2 * i * i * (Vector3.Cross(Vector3.up, tgtVector) * 90f)) * startRot;
                }
                yield return new WaitForEndOfFrame();
            }
            if (hasGround)
            {
                // The second phase eases out: the offset (1 - 2*(i-1)^2)*2.5 gives 1.25 at i = 0.5
                // and 2.5 at i = 1, so it meets the first phase at the joint.
                for (float i = 0.5f; i < 1f; i += Time.deltaTime / 2f)
                {
                    if (!floatFall && Physics.OverlapSphere(transform.position + Vector3.down * 0.2f, 0.1f, LayerMask.GetMask("Ground")).Length == 0)
                    {
                        foreach (var p in pushSmokeParticle)
                        {
                            p.Stop();
                        }
                        hasGround = false;
                        rigidBody.isKinematic = false;
                        // The hand-off speed 5*(1-i) again matches the scripted speed, which drops
                        // to zero at the end of the slide.
                        rigidBody.velocity = tgtVector * (5f * (1 - i));
                        rigidBody.angularVelocity = Vector3.Cross(tgtVector, Vector3.down) * (1 - i) * 5f;
                        rockController.StartMovingForceCor();
                        rockController.StartDestroyCrashCor(tgtVector);
                        break;
                    }
                    if (i > 1f)
                    {
                        i = 1f;
                    }
                    ROCKOBJ.transform.position = startPos + (1 - 2 * (i - 1) * (i - 1)) * (2.5f) * tgtVector;
                    if (isBall)
                    {
                        ROCKOBJ.transform.rotation = Quaternion.Euler((1 - 2 * (i - 1) * (i - 1)) * (Vector3.Cross(Vector3.up, tgtVector) * 90f)) * startRot;
                    }
                    yield return new WaitForEndOfFrame();
                }
            }
            // This check also runs with floatFall, so a rock left over empty space still falls
            // after the slide, though with no starting velocity.
            if (Physics.OverlapSphere(transform.position + Vector3.down * 0.2f, 0.1f, LayerMask.GetMask("Ground")).Length == 0)
            {
                foreach (var p in pushSmokeParticle)
                {
                    p.Stop();
                }
                hasGround = false;
                rigidBody.isKinematic = false;
                rockController.StartMovingForceCor();
                rockController.StartDestroyCrashCor(tgtVector);
            }
            _isActived = false;
        }
        foreach (var p in pushSmokeParticle)
        {
            p.Stop();
        }
        _isActived = false;
        moveCor = null;
        // Interacting troops are stopped whether or not the rock moved.
        StopAllInteractiveTroop();
        yield return null;
    }
    public override void RefreshChilds()
    {
        pointsChecker.RefreshSelf();
    }
}
