/*
 * Moves this transform with a tracked target every frame and can also copy the target's rotation;
 * Update runs a delegate that StartTracking sets. StartTracking applies the chosen follow step
 * once at once and then on every frame. StopTracking runs the step one last time, replaces it with
 * a no-op and falls back to the camera controller's focus point captured in Start. Height is
 * clamped so the transform never goes below y = 0.
 */
using UnityEngine;

public class CameraUnitTracker : MonoBehaviour
{
    protected Transform tracking_unit;
    protected Transform default_tracking_unit;
    protected bool isLockRotation;
    /// <summary>
    /// Per-frame follow step that Update invokes. It is replaced with an empty delegate to stop
    /// following.
    /// </summary>
    protected System.Action current_tracking_action;
    public Transform TrackingUnit
    {
        get { return tracking_unit; }

    }
    public bool IsLockRotation
    {
        get { return isLockRotation; }
    }

    // Start is called before the first frame update
    void Start()
    {
        default_tracking_unit = Mivador.CurrentBaseT<LORVIRA.CameraController>.current.CameraFocusPoint;
    }

    // Update is called once per frame
    void Update()
    {
        current_tracking_action?.Invoke();
    }

    protected void Tracking()
    {
        // Once the target is gone, the delegate is swapped for a no-op, so following stops until
        // StartTracking is called again.
        if (TrackingUnit == null)
        {
            current_tracking_action = () => { };    // avoid set position from null object
        }
        else
        {
            var pos = TrackingUnit.gameObject.transform.position;
            // Clamps height to zero or above. A target at y = -2 puts this transform at y = 0,
            // while one at y = 3 stays at 3.
            pos.y = pos.y > 0 ? pos.y : 0;
            transform.position = pos;
        }
    }
    protected void Tracking(Vector3 pos)
    {
        var newPos = pos;
        newPos.y = newPos.y > 0 ? newPos.y : 0;
        transform.position = newPos;
    }
    protected void TrackingLockRotation()
    {
        if (TrackingUnit == null)
        {
            current_tracking_action = () => { };    // avoid set position from null object
        }
        else
        {
            var pos = TrackingUnit.gameObject.transform.position;
            pos.y = pos.y > 0 ? pos.y : 0;
            transform.position = pos;
            transform.rotation = Quaternion.Euler(TrackingUnit.gameObject.transform.eulerAngles);
        }
    }
    public void ForceSynchronizeRotation(Quaternion target_quaternion)
    {
        transform.rotation = target_quaternion;
    }
    public void ForceSynchronizeRotation(Transform target_transform)
    {
        transform.rotation = Quaternion.Euler(target_transform.eulerAngles);
    }
    public void SetTrackingUnit(Transform targetTransform)
    {
        if (targetTransform != null) tracking_unit = targetTransform;
        else tracking_unit = null;
    }
    /// <summary>
    /// A null newTrackingUnit keeps the current target. The delegate is reset first so that steps
    /// from an earlier call do not stack.
    /// </summary>
    public void StartTracking(bool needTrackingRotation, bool needSynchronizeRotation, Transform newTrackingUnit)
    {
        current_tracking_action = () => { };
        if (newTrackingUnit != null) SetTrackingUnit(newTrackingUnit);

        if (needTrackingRotation)
        {
            // Only this branch reports IsLockRotation as true, and only this one copies the
            // target's rotation on every frame.
            isLockRotation = true;
            TrackingLockRotation();
            current_tracking_action += TrackingLockRotation;
        }
        else if (needSynchronizeRotation)
        {
            // Copies the target's rotation a single time, then follows its position only.
            ForceSynchronizeRotation(TrackingUnit.transform);
            isLockRotation = false;
            Tracking();
            current_tracking_action += Tracking;
        }
        else
        {
            isLockRotation = false;
            Tracking();
            current_tracking_action += Tracking;
        }
    }
    public void StopTracking()
    {
        current_tracking_action?.Invoke();
        current_tracking_action = () => { };
        // The final step above runs before the target switches back to the default focus point.
        // Following does not resume until StartTracking is called.
        tracking_unit = default_tracking_unit;
    }
}
