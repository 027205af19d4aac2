/*
 * Per-unit woodcutter for V2 trees. CoTakeEffect loops while the unit is alive, queued and the
 * object exists. With a stand point, the unit walks there and, on arrival, faces the tree and
 * starts a delayed hit; without one, it wanders near the troop captain. When IsAllFrontTUWorking
 * allows it and free points exist, the unit claims the nearest point and registers it as busy. The
 * tree is read as the stand point's grandparent, which holds its health, Animator and Rigidbody.
 */
using Mivador.Unit;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.AI;

public class InteractiveAbilityCutTreeWorkerV2 : InteractiveAbilityWorkerThreadBaseV2
{
    InteractiveObjCutTreeV2 _iobCutTreeV2;
    public GameObject dustPrefab;
    /// <summary>
    /// Turns obj toward tgt every frame until tgt is destroyed or null.
    /// </summary>
    private IEnumerator LookAtTarget(GameObject obj,GameObject tgt, float Speed)
    {
        while (tgt != null)
        {
            BattleUtility.FaceTarget(obj, tgt, Speed);
            yield return new WaitForEndOfFrame();
        }
    }
    
    private IEnumerator HitAfterNsec(float N, int dmg)
    {
        _tuAnimator.SetTrigger("CutTree");
        // Health is looked up before the wait; the Object cast below lets Unity's equality treat a
        // destroyed component as null.
        IUnitHealth TreeHealth = _interactivePosition.transform.parent.parent.gameObject.GetComponent<IUnitHealth>();

        yield return new WaitForSeconds(N);
        if ((TreeHealth as Object) != null && TreeHealth.HP > 0)
        {
            TreeHealth.TakeDamage(dmg);
            _interactivePosition.transform.parent.parent.gameObject.GetComponent<Animator>().SetTrigger("Cut");
            Instantiate(dustPrefab, _interactivePosition.transform.parent.parent.position + Vector3.up * 0.3f,
                Quaternion.Euler(0, 180, 0) * transform.rotation);
            if (TreeHealth.HP <= 0)
            {
                DestroyTree();
                _interactivePosition = null;
                _inInteractive = false;
            }

        }
        yield return null;
    }
    private void DestroyTree()
    {
        // Every tree part is reached through _interactivePosition, so these steps must run before
        // the position's parent is destroyed at the end.
        GameObject roottreeGO = _interactivePosition.transform.parent.parent.gameObject.GetComponent<InteractiveObjCutableTreeDustController>()?.treeRootPrefab;
        if(roottreeGO != null)
        {
            Instantiate(roottreeGO, _interactivePosition.transform.parent.parent.position, _interactivePosition.transform.parent.parent.rotation, BuildConstructing.GOConstructRoot);
        }
        _interactivePosition.transform.parent.parent.gameObject.AddComponent<DestroyAfterNs>();
        _interactivePosition.transform.parent.parent.gameObject.GetComponent<Rigidbody>().isKinematic = false;
        // The push points from the unit toward the stand point's parent and grows with their
        // distance: at 0.5 units apart the force has magnitude 50, so the tree falls away from the
        // cutter.
        _interactivePosition.transform.parent.parent.gameObject.GetComponent<Rigidbody>().AddForce((_interactivePosition.transform.parent.position - transform.position) * 100);
        _iob.OnDestroyFromBusyPos(this._interactivePosition);
        // Destroying InteractiveObj_Reachable fires its OnDisable, which makes the obstacle
        // rebuild its stand points without this one.
        Destroy(_interactivePosition.transform.parent.parent.gameObject.GetComponent<InteractiveObj_Reachable>());
        Destroy(this._interactivePosition.transform.parent.gameObject);
    }
    Coroutine LookAtCor;
    protected override IEnumerator CoTakeEffect(InteractiveObjBaseV2 iobj)
    {
        _tubb.PauseBattle = true;
        
        while (_tu.IsUnitAlive && _inQuene && _iob != null)
        {
            // A stand point whose object is gone is dropped, so the claim step at the loop's end
            // can assign another.
            if (this._interactivePosition?.gameObject == null)
            {
                _interactivePosition = null;
            }
            if (_interactivePosition != null)
            {
                
                _tu.Agent.SetDestination(_interactivePosition.transform.position);
                if (((_tu.transform.position - _interactivePosition.transform.position).magnitude < 0.2F))
                {
                    if (LookAtCor != null)
                    {
                        StopCoroutine(LookAtCor);
                    }
                    LookAtCor = StartCoroutine(LookAtTarget(gameObject, _interactivePosition.transform.parent.parent.gameObject, 5000));
                    yield return new WaitForSeconds(0.6f);
                    // Checked again because a hit that felled the tree during the 0.6-second wait
                    // clears _interactivePosition.
                    if (_interactivePosition != null)
                    {
                        IUnitHealth ihealth = _interactivePosition.transform.parent.parent.gameObject.GetComponent<IUnitHealth>();

                        // A missing health component makes the ?. comparison false, so no hit
                        // starts.
                        if (_interactivePosition.transform.parent.parent.gameObject.GetComponent<IUnitHealth>()?.HP>0)
                        {
                            // This is not awaited: while the unit stays in place, each pass waits
                            // 0.6 seconds and launches another 20-damage hit 0.13 seconds later,
                            // so a tree with 100 HP falls on the fifth hit.
                            StartCoroutine(HitAfterNsec(0.13f, 20));                            
                        }
                    }
                }
            }
            else
            {
                // Picks a point up to one unit off the captain on each horizontal axis. The point
                // is used only if it lies within 0.05 of the NavMesh in any area and a complete
                // path reaches it.
                var randomPos = _parentTroop._troop.Captain.transform.position + new Vector3(Random.Range(-1f, 1f), 0, Random.Range(-1f, 1f));
                NavMeshHit hit = new NavMeshHit();
                NavMesh.SamplePosition(randomPos, out hit, 0.05f, -1);
                if (hit.hit)
                {
                    NavMeshPath navMeshPath = new NavMeshPath();
                    NavMesh.CalculatePath(this.transform.position, randomPos, -1, navMeshPath);
                    if (navMeshPath.status == NavMeshPathStatus.PathComplete)
                    {
                        _tu.Agent.SetDestination(randomPos);
                        yield return new WaitForSeconds(0.3f);
                    }
                }
            }
            if (IsAllFrontTUWorking() && _iob._freeInteractivePositions.Count > 0 && _interactivePosition == null)
            {
                _interactivePosition = FindNearest(_iob._freeInteractivePositions);
                _iob.AddTU2busyPos(this._interactivePosition, this);
                _inInteractive = true;
                priority = true;
            }
            yield return null;
        }
        Destroy(this);
        yield return null;
    }
    /// <summary>
    /// Null entries count as infinitely far, and the first entry at the minimum distance wins.
    /// Example: distances [3, 1.5, 1.5] return the second object. An empty list returns null, and a
    /// list holding only nulls returns its first entry.
    /// </summary>
    private GameObject FindNearest(List<GameObject> objs)
    {
        List<float> distances = new List<float>();
        float minDis = float.MaxValue;
        foreach (var item in objs)
        {
            if (item != null)
            {
                distances.Add((transform.position - item.transform.position).magnitude);
            }
            else
            {
                distances.Add(float.MaxValue);
            }
        }
        for (int a = 0; a < distances.Count; a++)
        {
            minDis = minDis < distances[a] ? minDis : distances[a];
        }
        for (int a = 0; a < distances.Count; a++)
        {
            if (distances[a] == minDis)
            {
                return objs[a];
            }
        }
        return null;
    }
}
