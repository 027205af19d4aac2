/*
 * Draws a NavMeshAgent's path as an animated dash line without a troop. Each frame Update first
 * trims the drawn line toward the agent. When ShouldUpdate detects a new destination, it rebuilds
 * _wayPoints from the path corners and passes them to the dash line through OnUpdateWayPoints.
 * OnInit, called from Start, finds or creates the dash line that _adl refers to.
 */
using System.Collections.Generic;
using Mivador.UI;
using Mivador.UtilityEx;
using UnityEngine;
using UnityEngine.AI;

public class PathShowerWithoutTroop : MonoBehaviour
{
	public NavMeshAgent _agent;

	protected AnimatedDashLine _adl;

	protected List<Vector3> _wayPoints = new List<Vector3>();

	protected int _lastCornersCount;

	protected Vector3 _lastDestination = Vector3.zero;

	private void Awake()
	{
		_agent = GetComponent<NavMeshAgent>();
	}

	private void Start()
	{
		OnInit();
	}

	private void OnEnable()
	{
	}

	private void OnDisable()
	{
	}

	private void _OnPreUpdate()
	{
	}

	private void Update()
	{
		UpdateVisualization();
		if (!_agent.hasPath || _agent.path == null)
		{
			return;
		}
		if (ShouldUpdate())
		{
			UpdateWayPoints();
		}
	}

	private bool ShouldUpdate()
	{
		bool result = false;
		// An empty list, including one left by a rejected path, forces a rebuild, so the path is
		// tried again on the next frame.
		if (_wayPoints.Count == 0)
		{
			return true;
		}
		if (!_agent.hasPath || _agent.path.corners.Length == 0)
		{
			return false;
		}
		if (_agent.pathPending)
		{
			_lastDestination = _agent.nextPosition;
			return false;
		}
		// Rebuild only once the destination has changed and the path's last corner has reached it.
		if (!_lastDestination.Approximately(_agent.destination) && _agent.path.corners[_agent.path.corners.Length - 1].Approximately(_agent.destination))
		{
			_lastDestination = _agent.destination;
			return true;
		}
		return result;
	}

	/// <summary>
	/// Eats the tail of SmoothWayPoints at the agent's speed, so the line shrinks as the agent
	/// advances.
	/// </summary>
	private void UpdateVisualization()
	{
		if (_adl == null)
		{
			return;
		}
		if (_adl.Lr == null || _adl.SmoothWayPoints.Count <= 1)
		{
			_adl.gameObject.SetActive(false);
			return;
		}
		float magnitude = _agent.velocity.magnitude;
		if (Mathf.Approximately(magnitude, 0f) && !_agent.hasPath)
		{
			_adl.gameObject.SetActive(false);
			return;
		}
		List<Vector3> smoothWayPoints = _adl.SmoothWayPoints;
		Vector3 lastPoint = Vector3.zero;
		Vector3 prevPoint = Vector3.zero;
		Vector3 segment = Vector3.zero;
		Vector3 movedPoint = Vector3.zero;
		float step = 0f;
		int iterations = 0;
		// At most 11 passes per frame. Example: speed 5 and deltaTime 0.02 give a step of 0.1. A
		// last segment shorter than that is dropped when the point before it is no farther from
		// the line's origin.
		while (smoothWayPoints.Count >= 2)
		{
			if (iterations++ > 10)
			{
				break;
			}
			lastPoint = smoothWayPoints[smoothWayPoints.Count - 1];
			prevPoint = smoothWayPoints[smoothWayPoints.Count - 2];
			segment = prevPoint - lastPoint;
			step = magnitude * Time.deltaTime;
			if (segment.sqrMagnitude < step * step)
			{
				if ((prevPoint - _adl.transform.position).sqrMagnitude <= (lastPoint - _adl.transform.position).sqrMagnitude)
				{
					smoothWayPoints.RemoveAt(smoothWayPoints.Count - 1);
					continue;
				}
				break;
			}
			movedPoint = lastPoint + segment.normalized * step;
			// The end point moved along its segment is kept only if it got closer to the line's
			// origin. Otherwise the list is cut after the point nearest that origin, unless that
			// is its first or last point.
			if ((movedPoint - _adl.transform.position).sqrMagnitude <= (lastPoint - _adl.transform.position).sqrMagnitude)
			{
				smoothWayPoints[smoothWayPoints.Count - 1] = movedPoint;
				continue;
			}
			int count = smoothWayPoints.Count;
			int nearestIndex = -1;
			float nearestSqrDistance = float.PositiveInfinity;
			for (int i = 0; i < count; i++)
			{
				movedPoint = smoothWayPoints[i] - _adl.transform.position;
				if (movedPoint.sqrMagnitude < nearestSqrDistance)
				{
					nearestSqrDistance = movedPoint.sqrMagnitude;
					nearestIndex = i;
				}
			}
			if (nearestIndex <= 0 || nearestIndex >= smoothWayPoints.Count - 1)
			{
				break;
			}
			for (int j = smoothWayPoints.Count - 1; j > nearestIndex; j--)
			{
				smoothWayPoints.RemoveAt(j);
			}
			break;
		}
		_adl.Lr.positionCount = smoothWayPoints.Count;
		_adl.Lr.SetPositions(smoothWayPoints.ToArray());
	}

	private void UpdateWayPoints()
	{
		_wayPoints.Clear();
		// A dot product above 0.707 at any checked interior corner means the path doubles back by
		// under about 45 degrees; that rejects the path and leaves _wayPoints empty.
		int lastIndex = _agent.path.corners.Length - 2;
		for (int i = 1; i < lastIndex; i++)
		{
			Vector3 toPrevious = (_agent.path.corners[i - 1] - _agent.path.corners[i]).normalized;
			Vector3 toNext = (_agent.path.corners[i + 1] - _agent.path.corners[i]).normalized;
			if (Vector3.Dot(toPrevious, toNext) > 0.707f)
			{
				return;
			}
		}
		// Prepends the agent's position when the first corner lies more than 0.1 away, so the line
		// starts at the agent.
		if (_agent.path.corners.Length >= 2 && (_agent.path.corners[0] - _agent.transform.position).magnitude > 0.1f)
		{
			_wayPoints.Add(_agent.transform.position);
		}
		_wayPoints.AddRange(_agent.path.corners);
		_lastCornersCount = _agent.path.corners.Length;
		OnUpdateWayPoints(_wayPoints);
	}

	protected virtual void OnUpdateWayPoints(List<Vector3> waypoints)
	{
		_adl.gameObject.SetActive(true);
		_adl.WayPoints = waypoints;
	}

	protected virtual void OnInit()
	{
		_adl = GetComponentInChildren<AnimatedDashLine>();
		// A dash line is reused only if it is a direct child; otherwise the prefab is loaded from
		// Resources and placed at this object's origin.
		if (_adl == null || _adl.transform.parent != base.transform)
		{
			GameObject dashLineObject = Object.Instantiate(Resources.Load<GameObject>("DashLine/DashLine"));
			dashLineObject.transform.SetParent(base.transform);
			dashLineObject.transform.localPosition = Vector3.zero;
			_adl = dashLineObject.GetComponentInChildren<AnimatedDashLine>();
		}
	}

	public void ShowEffect()
	{
		GameObject effectPrefab = Resources.Load<GameObject>("Game/VisualEffect/WayPointsTips");
		if (effectPrefab != null)
		{
			GameObject effect = Object.Instantiate(effectPrefab);
			effect.transform.position = _agent.destination;
			// The marker placed at the destination is destroyed after a fixed short lifetime.
			Object.Destroy(effect, 0.48888892f);
		}
	}

	public void Show(bool show)
	{
		if (_adl != null)
		{
			_adl.Show(show);
		}
	}
}
