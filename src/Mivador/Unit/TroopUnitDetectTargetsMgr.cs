/*
 * Keeps an ordered list of detection components. The front entry answers DetectTargets,
 * ListCandidate and RadarRadius, while TargetWithinRadar checks every entry. Activate moves a
 * detection to the front and can schedule its removal; an activation counter stops an older timer
 * from removing a detection that was activated again.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Rewired.ComponentControls;

namespace Mivador.Unit
{
public class TroopUnitDetectTargetsMgr
{
	/// <summary>
	/// Returned when nothing is active; a single instance is shared by every manager.
	/// </summary>
	protected static List<TroopUnit> ListEmpty = new List<TroopUnit>();

	protected List<TroopUnitDetectTargetsBase> _listDetections = new List<TroopUnitDetectTargetsBase>(8);
	/// <summary>
	/// Latest activation number for each detection. Example: Activate(d, 5) gives id 1, and
	/// re-activating at 3 s gives id 2, so the first timer at 5 s sees 2 ≠ 1 and leaves d active.
	/// </summary>
	private Dictionary<TroopUnitDetectTargetsBase, int> _activationIds = new Dictionary<TroopUnitDetectTargetsBase, int>();
	private int _activationSeq = 0;
    public List<TroopUnit> ListCandidate
	{
		get
		{
			for (int i = _listDetections.Count, ii = 0; ii < i; ii++)
			{
				if(_listDetections[ii] != null)
				{
					return _listDetections[ii].Candidate;
				}
			}
			return ListEmpty;
		}
	}

	public float RadarRadius
    {
        get
        {
			if(_listDetections.Count <= 0)
            {
				// Default radius when the list is empty; otherwise the front entry's
				// MaxDetectRange.
				return 2.5f;
            }
			return _listDetections[0].MaxDetectRange;
        }
    }

    public bool TargetWithinRadar(TroopUnit target)
    {
		foreach(var detection in _listDetections)
        {
			if (detection.TargetWithinRadar(target))
            {
				return true;
            }
        }

		return false;
    }

	/// <summary>
	/// Returns the first candidate within distance in list order, which is nearest first only if
	/// the candidates were sorted; returns null if none is close enough.
	/// </summary>
	public TroopUnit Candidate(Vector3 pos, float distance)
	{
		var candidates = ListCandidate;
		var count = candidates.Count;
		if (count > 0)
		{
			for (int ii = 0; ii < count; ii++)
			{
				if (null != candidates[ii])
				{
					if ((candidates[ii].transform.position - pos).sqrMagnitude <= distance * distance)
					{
						return candidates[ii];
					}
				}
			}
		}
		return null;
	}

	public List<TroopUnit> DetectTargets(bool forceUpdate = false)
	{
		for (int i = _listDetections.Count, ii = 0; ii < i; ii++)
		{
			if(_listDetections[ii] != null)
			{
				return _listDetections[ii].DetectTargets(forceUpdate);
			}
		}
		return ListEmpty;
	}

	public void ClearCache()
	{
		for (int i = _listDetections.Count, ii = 0; ii < i; ii++)
		{
			if(_listDetections[ii] != null)
			{
				_listDetections[ii].ClearCache();
			}
		}
	}

	public void Activate(TroopUnitDetectTargetsBase detection,float duration)
	{
		if(detection == null)
    {
			return;
    }
		_listDetections.Remove(detection);
		if(_listDetections.Count > 0)
        {
			_listDetections.Insert(0, detection);
        }
        else
        {
			_listDetections.Add(detection);
		}
		int activationId = ++_activationSeq;
		_activationIds[detection] = activationId;
		
		if(duration > 0)
        {
			// Runs on the shared scene coroutine host. A zero or negative duration keeps the
			// detection until DeActivate.
			Singleton<CoroutineUtil>.shared.StartCoroutine(CoDeActivate(this, detection, duration, activationId), EnumLifeTime.LIFETIME_SCENE);
        }
	}

    IEnumerator CoDeActivate(TroopUnitDetectTargetsMgr mgr, TroopUnitDetectTargetsBase detection,float duration, int activationId)
	{
		yield return new WaitForSeconds(duration);
		if (mgr != null && detection != null && mgr._activationIds[detection] == activationId)
		{
			mgr.DeActivate(detection);
		}
	}

	public void DeActivate(TroopUnitDetectTargetsBase detection)
	{
		if(detection == null)
		{
			return;
		}
		_listDetections.Remove(detection);
	}
}
}
