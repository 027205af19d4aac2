using UnityEngine;
using UnityEngine.AI;

/// <summary>
/// Draws the path of this object's NavMeshAgent with a line while it is shown.
/// </summary>
public class NavigationWayPointsVisualization : MonoBehaviour
{
    public LineRenderer PathLine;

    protected NavMeshAgent _agent;
    private bool _show;

    private void Start()
    {
        OnInit();
    }

    protected virtual void OnInit()
    {
        _agent = GetComponent<NavMeshAgent>();
        // Show may already have been called before Start, so the line keeps that choice.
        Show(_show);
    }

    public void Show(bool show)
    {
        _show = show;
        if (null != PathLine)
            PathLine.enabled = show;
    }

    private void Update()
    {
        if (!_show || null == PathLine || null == _agent || !_agent.hasPath)
            return;
        Vector3[] corners = _agent.path.corners;
        PathLine.positionCount = corners.Length;
        PathLine.SetPositions(corners);
    }
}
