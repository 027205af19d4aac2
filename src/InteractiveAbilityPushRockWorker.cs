/*
 * Per-unit push behaviour: a coroutine walks the unit to a free push position or to a waiting spot
 * near the rock. Once the unit stands on an active position it is counted in the object's
 * _ReachedTU, and that count is what lets the rock start moving. When the loop ends the component
 * destroys itself. StopFounction undoes the sweat effect and the Push animation and takes the unit
 * out of the reached count.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.AI;

public class InteractiveAbilityPushRockWorker : InteractiveAbilityWorkerThreadBaseV2
{
    public GameObject sweatPrefab;
    private GameObject sweatObj;
    private List<ParticleSystem> sweatParticle;

    Coroutine LookAtCor;
    /// <summary>
    /// Never finishes while obj exists, so callers stop the previous run before starting another;
    /// otherwise two runs would pull on the rotation at once. With Speed 5000 the Lerp fraction is
    /// 5000*dt/360, about 0.23 per frame at 60 fps.
    /// </summary>
    IEnumerator LookAtTarget(GameObject obj, Quaternion tgtrot, float Speed)
    {
        while (obj != null)
        {
            obj.transform.rotation = Quaternion.Lerp(obj.transform.rotation, tgtrot, Speed * Time.deltaTime / 360f);
            yield return new WaitForEndOfFrame();
        }
        yield return null;
    }
    protected override IEnumerator CoTakeEffect(InteractiveObjBaseV2 iobj)
    {
        var iobjpr = iobj as InteractiveObjPushRock;
        _tubb.PauseBattle = true;
        var settedwait = false;
        while (_tu.IsUnitAlive && _inQuene && _iob != null)
        {
            if (_interactivePosition?.gameObject == null)
            {
                _interactivePosition = null;
            }
            if (_interactivePosition != null)
            {
                _tu.Agent.SetDestination(_interactivePosition.transform.position);
                // Within 0.2 units the unit counts as arrived. Standing on an inactive position
                // only spawns the sweat effect, once, and does not add the unit to _ReachedTU.
                if ((_tu.transform.position - _interactivePosition.transform.position).magnitude < 0.2f)
                {
                    if (!_iob._ReachedTU.Contains(_tu))
                    {
                        if (iobjpr.inactivePostions.Contains(_interactivePosition))
                        {
                            if (sweatObj == null)
                            {
                                sweatObj = GameObject.Instantiate(sweatPrefab, transform);
                            }
                        }
                        else
                        {
                            _iob._ReachedTU.Add(_tu);   
                        }
                    }
                    if(LookAtCor != null)
                    {
                        StopCoroutine(LookAtCor);
                    }
                    LookAtCor = StartCoroutine(LookAtTarget(this.gameObject, _interactivePosition.transform.rotation, 5000));
                    _tuAnimator.SetBool("Push", true);
                }
            }
            else
            {
                if ((_tu.transform.position - iobj.transform.position).magnitude < 1.5f)
                {
                    if (LookAtCor != null)
                    {
                        StopCoroutine(LookAtCor);
                    }
                    LookAtCor = StartCoroutine(LookAtTarget(this.gameObject, iobjpr._interactivePositions[0].transform.rotation, 5000));
                }
                else
                {
                    if(LookAtCor != null)
                    {
                        StopCoroutine(LookAtCor);
                    }
                }
                // The waiting spot is picked once per wait as a random offset around the position
                // group's centre. The offset goes up to 1.25 times the absolute x and z of the
                // group's right axis, so units spread along the row. For example, right = (1,0,0)
                // gives x in [-1.25, 1.25] and z = 0.
                if (!settedwait)
                {
                    var parentDir = iobjpr._interactivePositions[0].transform.parent.transform.rotation * Vector3.right;
                    float parentDirX = Mathf.Abs(parentDir.x);
                    float parentDirZ = Mathf.Abs(parentDir.z);
                    _tu.Agent.SetDestination(iobjpr._interactivePositions[0].transform.parent.transform.position + new Vector3(Random.Range(-parentDirX * 1.25f, parentDirX * 1.25f), 0, Random.Range(-parentDirZ * 1.25f, parentDirZ * 1.25f)));
                    settedwait = true;
                }
            }
            // A position is claimed only when none is held, so the first free one is taken and
            // registered as busy once per assignment. Clearing settedwait lets a new waiting spot
            // be chosen if the position is lost later.
            if(IsAllFrontTUWorking() && _iob._freeInteractivePositions.Count > 0 && _interactivePosition == null)
            {
                _interactivePosition = _iob._freeInteractivePositions[0];
                _iob.AddTU2busyPos(_interactivePosition, this);
                _inInteractive = true;
                priority = true;
                settedwait = false;
            }

            yield return null;
        }
        Destroy(this);
        yield return null;
    }

    public override void StopFounction()
    {
        if (sweatObj != null)
        {
            Destroy(sweatObj);
            sweatObj = null;
        }
        _tuAnimator.SetBool("Push", false);
        // Removing the unit lowers the count the rock compares with its needed unit count.
        _iob._ReachedTU.Remove(_tu);
        base.StopFounction();
    }
}
