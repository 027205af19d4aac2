/*
 * Draws a path as a LineRenderer whose dash texture scrolls every frame. Assigning WayPoints
 * copies the points and pushes apart short steps. It then rounds each inner corner into a curve
 * and resamples sloped stretches so they sit on Ground colliders. The result is reversed, lifted
 * by 0.01 and written into the renderer. The static HaveSelected and _LastSelected flags are
 * shared by every instance, so all of them show or hide their portrait and destination grid
 * together.
 */
using Mivador.Math;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;

namespace Mivador.UI;
public class AnimatedDashLine : MonoBehaviour
{
    /// <summary>
    /// Texture offset change per second along the line; the sign sets the scroll direction.
    /// </summary>
    public float AnimationSpeed = 1f;

    public bool WayPointsDebug;

    public GameObject SignShownAtStartPoint;

    public GameObject DestinationGrid;

    public GameObject UI_Portrait;

    public SpriteRenderer Portrait;

    public Image ImgPortrait;

    public GameObject ArmIcon;

    private bool _Selected;

    /// <summary>
    /// Raised by any instance whose Selected is set to true; the first LateUpdate of each frame
    /// folds it into _LastSelected and clears it.
    /// </summary>
    public static bool HaveSelected;

    /// <summary>
    /// Cleared in every Update, then set in LateUpdate if any instance was selected, so all
    /// instances agree on it for that frame.
    /// </summary>
    private static bool _LastSelected;

    /// <summary>
    /// Adjusted copy of the input points, kept in input order.
    /// </summary>
    private List<Vector3> _wayPoints = new List<Vector3>();

    /// <summary>
    /// Points actually rendered, in reverse input order: index 0 lies at the last input waypoint.
    /// </summary>
    private List<Vector3> _smoothWayPoints = new List<Vector3>();

    private LineRenderer _lr;

    public bool Selected
    {
        get
        {
            return _Selected;
        }
        set
        {
            _Selected = value;
            // Assigning false never clears the shared flag, so Selected must be set to true again
            // each frame to keep portraits visible.
            HaveSelected |= value;
        }
    }

    public LineRenderer Lr => _lr;

    public List<Vector3> SmoothWayPoints => _smoothWayPoints;

    [HideInInspector]
    public List<Vector3> WayPoints
    {
        get
        {
            return _wayPoints;
        }
        set
        {
            // Null or single-point input leaves both lists empty, which sets the renderer's
            // positionCount to 0.
            _wayPoints.Clear();
            _smoothWayPoints.Clear();
            if (value != null && value.Count >= 2)
            {
                _wayPoints.AddRange(value);
                int count = _wayPoints.Count;
                // Runs from i = 2 to count - 2 because it reads i - 2 and i + 1, so only paths of
                // four or more points change. Example: (0,0,0),(2,0,0),(2.5,0,0),(5,0,0) gives a
                // 0.5 step at i = 2, which is under about 0.775 (squared 0.6). Point 2 moves 0.3
                // toward (5,0,0), reaching 2.8, and point 1 moves 0.3 back, reaching 1.7. Later
                // iterations see the moved points.
                for (int i = 2; i < count - 1; i++)
                {
                    Vector3 step = _wayPoints[i] - _wayPoints[i - 1];
                    if (step.sqrMagnitude < 0.6f)
                    {
                        Vector3 offset = _wayPoints[i + 1] - _wayPoints[i];
                        if (offset.magnitude > 0.9f)
                        {
                            _wayPoints[i] += offset.normalized * 0.3f;
                        }
                        offset = _wayPoints[i - 2] - _wayPoints[i - 1];
                        if (offset.magnitude > 0.9f)
                        {
                            _wayPoints[i - 1] += offset.normalized * 0.3f;
                        }
                    }
                }
                CalculateSmoothWayPoints(_wayPoints, _smoothWayPoints);
            }
            int smoothCount = _smoothWayPoints.Count;
            Vector3 lift = Vector3.zero;
            // Raises every rendered point by 0.01, on top of the 0.01 ground offset from
            // AddSmoothPoint.
            lift.y += 0.01f;
            for (int j = 0; j < smoothCount; j++)
            {
                _smoothWayPoints[j] += lift;
            }
            ApplySmoothWayPoints(_smoothWayPoints);
        }
    }

    private void DebugOutput(List<Vector3> points, List<GameObject> listDebug, PrimitiveType shape)
    {
        int activeCount = 0;
        for (int i = 0; i < points.Count; i++)
        {
            if (listDebug.Count <= i)
            {
                GameObject debugObject = GameObject.CreatePrimitive(shape);
                listDebug.Add(debugObject);
            }
            listDebug[i].transform.localScale = Vector3.one * 0.1f;
            listDebug[i].transform.position = points[i];
            listDebug[i].SetActive(value: true);
            activeCount++;
        }
        for (int j = activeCount; j < listDebug.Count; j++)
        {
            listDebug[j].SetActive(value: false);
        }
    }

    /// <summary>
    /// Appends p after the last point in smooth, which must not be empty. A point equal to the last
    /// one is dropped, and one at the same height is added directly. Otherwise the stretch is cut
    /// into pieces no longer than 0.1, and each piece is snapped onto the ground below it.
    /// </summary>
    private void AddSmoothPoint(List<Vector3> smooth, Vector3 p, float atlStart, float atlEnd)
    {
        float low = Mathf.Min(atlStart, atlEnd);
        float high = Mathf.Max(atlStart, atlEnd);
        atlStart = low;
        atlEnd = high;
        Vector3 last = smooth[smooth.Count - 1];
        float distance = (last - p).magnitude;
        if (Mathf.Approximately(distance, 0f))
        {
            return;
        }
        if (Mathf.Approximately(last.y, p.y))
        {
            smooth.Add(p);
            return;
        }
        // Example: a distance of 0.35 gives 4 samples spaced 0.0875 apart, the last one equal to
        // p.
        int steps = Mathf.CeilToInt(distance / 0.1f);
        for (int i = 1; i <= steps; i++)
        {
            Vector3 point = Vector3.Lerp(last, p, (float)i / steps);
            float sampleRange = Mathf.Max(Mathf.Abs(point.y - atlStart), Mathf.Abs(point.y - atlEnd)) + 0.1f;
            sampleRange = Mathf.Max(sampleRange, 0.3f);
            NavMeshAgent agent = GetComponentInParent<NavMeshAgent>();
            NavMesh.SamplePosition(point, out NavMeshHit _, sampleRange, agent != null ? agent.areaMask : -1);
            Vector3 origin = point;
            origin.y += 0.1f;
            // The ray starts 0.1 above the sample and reaches 0.1 below it. Only colliders on the
            // "Ground" layer are tested.
            RaycastHit[] hits = Physics.RaycastAll(origin, -Vector3.up, 0.2f, 1 << LayerMask.NameToLayer("Ground"));
            float hitDistance = 0f;
            bool hasHit = false;
            foreach (RaycastHit raycastHit in hits)
            {
                // Skips triggers and faces that point sideways or down, taking the first remaining
                // hit in the order RaycastAll returns them.
                if (!raycastHit.collider.isTrigger && !(raycastHit.normal.y <= 0f))
                {
                    hasHit = true;
                    hitDistance = raycastHit.distance;
                    break;
                }
            }
            if (hasHit)
            {
                // Leaves the sample 0.01 above the hit surface. Example: y = 1.0 with ground at
                // 0.95 gives a hit distance of 0.15 from 1.1, so y becomes 1.0 - 0.15 + 0.11 =
                // 0.96.
                point.y = point.y - hitDistance + 0.1f + 0.01f;
            }
            smooth.Add(point);
        }
    }

    /// <summary>
    /// Each inner corner becomes a quadratic Bezier with the corner as its control point. Example:
    /// prev (-4,0,0), corner (0,0,0), next (0,0,4). Half of each leg is 2 long, more than 1, so the
    /// curve runs from (-1,0,0) to (0,0,1). Its control length is 2, so 2 / 0.08 = 25 segments. On
    /// legs of 2 or less the curve starts and ends at the leg midpoints instead.
    /// </summary>
    private void CalculateSmoothWayPoints(List<Vector3> org, List<Vector3> smooth)
    {
        smooth.Clear();
        int count = org.Count;
        if (count <= 2)
        {
            if (count >= 1)
            {
                smooth.Add(org[0]);
            }
            if (count == 2)
            {
                AddSmoothPoint(smooth, org[1], org[0].y, org[1].y);
            }
            smooth.Reverse();
            return;
        }
        smooth.Add(org[0]);
        int lastInner = count - 2;
        float thresholdSqr = 1f;
        float cornerLength = 1f;
        for (int i = 1; i <= lastInner; i++)
        {
            Vector3 prev = org[i - 1];
            Vector3 current = org[i];
            Vector3 next = org[i + 1];
            // Lowest and highest of the three heights. They only feed AddSmoothPoint's bounds.
            float minY = Mathf.Min(prev.y, Mathf.Min(current.y, next.y));
            float maxY = Mathf.Max(prev.y, Mathf.Max(current.y, next.y));
            Vector3 toPrev = (prev - current) / 2f;
            Vector3 toNext = (next - current) / 2f;
            Vector3 start = ((!(toPrev.sqrMagnitude > thresholdSqr)) ? ((prev + current) / 2f) : (current + toPrev.normalized * cornerLength));
            Vector3 control = current;
            Vector3 end = ((!(toNext.sqrMagnitude > thresholdSqr)) ? ((next + current) / 2f) : (current + toNext.normalized * cornerLength));
            // Zero only when start, corner and end coincide; the corner itself is added instead.
            int segments = Mathf.CeilToInt(((start - control).magnitude + (control - end).magnitude) / 0.08f);
            if (segments > 0)
            {
                float stepT = 1f / segments;
                if (!Mathf.Approximately((smooth[smooth.Count - 1] - start).magnitude, 0f))
                {
                    AddSmoothPoint(smooth, start, minY, maxY);
                }
                for (int j = 1; j < segments; j++)
                {
                    AddSmoothPoint(smooth, MivadorBezier.Bezier(start, control, end, j * stepT), minY, maxY);
                }
                AddSmoothPoint(smooth, end, minY, maxY);
            }
            else
            {
                AddSmoothPoint(smooth, current, minY, maxY);
            }
        }
        // Adds the final input point; the end and the previous smoothed point supply the height
        // bounds.
        AddSmoothPoint(smooth, org[count - 1], org[count - 1].y, smooth[smooth.Count - 1].y);
        // After reversal, LateUpdate's sign and portrait sit at the last input waypoint.
        smooth.Reverse();
    }

    /// <summary>
    /// Does nothing until Awake has cached the LineRenderer, so points assigned earlier are stored
    /// but not drawn until the next assignment.
    /// </summary>
    private void ApplySmoothWayPoints(List<Vector3> wayPoints)
    {
        if (!(_lr == null))
        {
            _lr.positionCount = wayPoints.Count;
            _lr.SetPositions(wayPoints.ToArray());
        }
    }

    private void Awake()
    {
        _lr = GetComponent<LineRenderer>();
    }

    private void Update()
    {
        AnimateMaterialOffset();
        _LastSelected = false;
    }

    private void LateUpdate()
    {
        // Update runs for every instance before any LateUpdate, so the first LateUpdate picks up
        // the shared flag and all later ones keep that value for the frame.
        _LastSelected |= HaveSelected;
        HaveSelected = false;
        if (SignShownAtStartPoint != null && _smoothWayPoints.Count > 0)
        {
            SignShownAtStartPoint.transform.position = _smoothWayPoints[0] + Vector3.up * 0.01f;
            // Rotates the sign 90 degrees about X so it lies flat.
            SignShownAtStartPoint.transform.eulerAngles = Vector3.right * 90f;
            if (UI_Portrait != null)
            {
                UI_Portrait.transform.position = _smoothWayPoints[0] + Vector3.up * 0.01f;
                // Full size when this instance is selected, half size otherwise; the portrait is
                // visible only while some instance is selected.
                UI_Portrait.transform.localScale = Vector3.one * (Selected ? 1f : 0.5f);
                UI_Portrait.SetActive(_LastSelected);
            }
            if (DestinationGrid != null)
            {
                DestinationGrid.SetActive(_LastSelected);
            }
        }
    }

    /// <summary>
    /// Toggles only the line and the start sign; the portrait and grid stay under LateUpdate's
    /// control.
    /// </summary>
    public void Show(bool show)
    {
        if (_lr != null)
        {
            _lr.enabled = show;
        }
        if (SignShownAtStartPoint != null)
        {
            SignShownAtStartPoint.SetActive(show);
        }
    }

    public void SetColor(Color col)
    {
        if (_lr != null)
        {
            _lr.startColor = col;
            _lr.endColor = col;
            // A property block gives this renderer its own "_MainColor" without editing the shared
            // material asset.
            MaterialPropertyBlock materialPropertyBlock = new MaterialPropertyBlock();
            _lr.GetPropertyBlock(materialPropertyBlock);
            materialPropertyBlock.SetColor("_MainColor", col);
            _lr.SetPropertyBlock(materialPropertyBlock);
        }
    }

    private void OnEnable()
    {
    }

    /// <summary>
    /// LateUpdate stops running once disabled, so the portrait is hidden here instead.
    /// </summary>
    private void OnDisable()
    {
        if (UI_Portrait != null)
        {
            UI_Portrait.SetActive(value: false);
        }
    }

    private void AnimateMaterialOffset()
    {
        // Reading Renderer.material gives this renderer its own material instance.
        Vector2 mainTextureOffset = _lr.material.mainTextureOffset;
        mainTextureOffset.x += AnimationSpeed * Time.deltaTime;
        // Wraps by one texture repeat. Example: with speed 1, an offset of 0.98 plus a 0.05 s
        // frame gives 1.03, which becomes 0.03.
        if (mainTextureOffset.x > 1f)
        {
            mainTextureOffset.x -= 1f;
        }
        if (mainTextureOffset.x < -1f)
        {
            mainTextureOffset.x += 1f;
        }
        _lr.material.mainTextureOffset = mainTextureOffset;
    }
}
