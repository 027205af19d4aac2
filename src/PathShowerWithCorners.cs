/*
 * Draws a path as an animated dash line and eats it up from its tail as the object moves along it.
 * Start finds or spawns an AnimatedDashLine child. Each Update advances and trims the line's
 * smoothed points against the line's current position and copies them into its LineRenderer. While
 * _wayPoints is empty, Update also hands that list to the line again.
 */
using Mivador.UI;
using System.Collections.Generic;
using UnityEngine;

public class PathShowerWithCorners : MonoBehaviour
{
    public List<Vector3> _wayPoints = new List<Vector3>(); protected Vector3 _lastDestination = Vector3.zero;
    protected AnimatedDashLine _adl;
    public float velocity = 2f;
    protected int _lastCornersCount;

    #region Unity 生命周期
    void Awake()
    {
        
    }

    void Start()
    {
        OnInit();
    }
    void OnEnable()
    {

    }
    void OnDisable()
    {
    }
    private void _OnPreUpdate()
    {

    }

    void Update()
    {
        UpdateVisualization();
        if (ShouldUpdate())
        {
            
            UpdateWayPoints();
        }
    }
    bool ShouldUpdate()
    {
        bool should = false;
        // Returns true only when _wayPoints is empty; any other count returns false.
        if (_wayPoints.Count == 0) return true;

        return should;
    }

    void UpdateVisualization()
    {
        if (_adl == null) return;
        // With fewer than two points there is no segment to draw, so the line object is hidden.
        if (_adl.Lr == null || _adl.SmoothWayPoints.Count <= 1)
        {
            _adl.gameObject.SetActive(false);
            return;
        }
        List<Vector3> wayPoints = _adl.SmoothWayPoints;
        Vector3 lastP = Vector3.zero;
        Vector3 secondP = Vector3.zero;
        Vector3 dir = Vector3.zero;
        Vector3 newP = Vector3.zero;
        float distance = 0f;
        int cutLimitation = 0;
        //1.删除多余的waypoint
        while (wayPoints.Count >= 2)
        {
            // Caps the loop at eleven passes per frame.
            if (cutLimitation++ > 10) break;
            lastP = wayPoints[wayPoints.Count - 1];
            secondP = wayPoints[wayPoints.Count - 2];
            dir = secondP - lastP;
            // The step is how far the tail may advance this frame: velocity 2 at 0.016 s gives
            // 0.032.
            distance = velocity * Time.deltaTime;
            // If the last segment is shorter than the step, the tail point is dropped. It is kept
            // when the next point is farther from the line than the tail, because the object has
            // not reached it yet.
            if (dir.sqrMagnitude < distance * distance)
            {
                if ((secondP - _adl.transform.position).sqrMagnitude > (lastP - _adl.transform.position).sqrMagnitude)
                {
                    break;
                }
                wayPoints.RemoveAt(wayPoints.Count - 1);
            }
            else
            {
                newP = lastP + dir.normalized * distance;
                // Advances the tail toward the next point only if doing so does not move it away
                // from the line's position.
                if ((newP - _adl.transform.position).sqrMagnitude <= (lastP - _adl.transform.position).sqrMagnitude)
                {
                    wayPoints[wayPoints.Count - 1] = newP;
                }
                else
                { //缩小路线
                    int count = wayPoints.Count;
                    int nearestIndex = -1;
                    float nearestSqrDistance = float.PositiveInfinity;
                    for (int i = 0; i < count; i++)
                    {
                        newP = wayPoints[i] - _adl.transform.position;
                        if (newP.sqrMagnitude < nearestSqrDistance)
                        {
                            nearestSqrDistance = newP.sqrMagnitude;
                            nearestIndex = i;
                        }
                    }
                    // If the nearest point is the first or the last one, there is nothing to trim.
                    if (nearestIndex <= 0 || nearestIndex >= wayPoints.Count - 1)
                        break;
                    // Removes every point after the nearest one, walking backwards so the indices
                    // stay valid.
                    for (int i = wayPoints.Count - 1; i > nearestIndex; i--)
                    {
                        wayPoints.RemoveAt(i);
                    }
                    break;
                }
            }
        }

        _adl.Lr.positionCount = wayPoints.Count;
        _adl.Lr.SetPositions(wayPoints.ToArray());
    }

    #endregion

    #region protected

    void UpdateWayPoints()
    {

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
        // An AnimatedDashLine deeper in the hierarchy is not reused; a new line is made as a
        // direct child.
        if (_adl == null || _adl.transform.parent != transform)
        {
            GameObject go = Instantiate(Resources.Load<GameObject>("DashLine/DashLine"));
            go.transform.SetParent(transform);
            go.transform.localPosition = Vector3.zero;//只有update可能会延后，所以要归0
            _adl = go.GetComponentInChildren<AnimatedDashLine>();
        }
    }

    public void ShowEffect()
    {
        GameObject go = Resources.Load<GameObject>("Game/VisualEffect/WayPointsTips");
        if (go != null)
            GameObject.Destroy(Instantiate(go), 0.48888892f);
    }

    public void Show(bool show)
    {
        if (_adl != null)
            _adl.Show(show);
    }

    #endregion
}
