using System.Collections;
using UnityEngine;

/// <summary>
///     朝向跟随运动方向.
/// </summary>
public class ForwardDirFollowMoveDirection : MonoBehaviour, IRaySource
{
    /// <summary>
    ///     刚体.
    /// </summary>
    private Rigidbody _rig;

    /// <summary>
    ///     碰撞Flag.
    /// </summary>
    private bool _collisionFlag;

    /// <summary>
    ///     初始化Flag.
    /// </summary>
    private bool _initFlag;

    /// <summary>
    ///     位置.
    /// </summary>
    public Vector3 Position
    {
        get { return _rig.position; }
    }

    /// <summary>
    ///     方向.
    /// </summary>
    public Vector3 Direction
    {
        get { return Vector3.Normalize(_rig.velocity); }
    }

    /// <summary>
    ///     开始.
    /// </summary>
    private IEnumerator Start()
    {
        _rig = GetComponent<Rigidbody>();

        // 等待刚体运动稳定.
        yield return new WaitForSeconds(0.5f);
        _initFlag = true;
    }

    /// <summary>
    ///     固定帧刷新.
    /// </summary>
    private void FixedUpdate()
    {
        if (_collisionFlag)
            return;

        // Once the body sleeps, only this component is removed; the object stays.
        if (_rig.IsSleeping())
        {
            Destroy(this);
            return;
        }

        // Velocity must be non-zero here, otherwise LookRotation has no direction to face.
        _rig.rotation = Quaternion.LookRotation(_rig.velocity, Vector3.up);
    }

    /// <summary>
    ///     碰撞进入.
    /// </summary>
    private void OnCollisionEnter(Collision collision)
    {
        if (!_initFlag)
            return;

        _collisionFlag = true;
    }
}
