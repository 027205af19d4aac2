/*
 * Draws a predicted projectile arc as two LineRenderers: the part before the first solid hit, and
 * the part from that hit onward. UpdateLine samples a parabola from the shot position and velocity
 * out to the target's horizontal distance, while CopyLine takes another line's samples. Both store
 * the samples in record_vertexs and split them in SetCollideLines using capsule sweeps from
 * HitLineIndex. ToggleLine and ClearLine only change visibility and contents.
 */
using UnityEngine;
using Mivador;

public class TrajectoryIndicatorLine : MonoBehaviour
{
    public int groupID;

    public LineRenderer _lineRenderer;
    public LineRenderer _collideLineRenderer;
    /// <summary>
    /// 每reduceLineRate下画一下点
    /// </summary>
    public int reduceLineRate = 1;
    /// <summary>
    /// 航线的宽度
    /// </summary>
    public float shellRadius = 0.5f;
    /// <summary>
    /// 每reduceColliderRate下做一次碰撞检测
    /// </summary>
    public int reduceColliderRate = 1;

    protected Vector3[] record_vertexs;

    public Vector3[] Vertexs { get { return record_vertexs; } }

    private void Awake()
    {
        if(_lineRenderer == null)
        {
            _lineRenderer = this.gameObject.AddComponent<LineRenderer>();
        }

        _lineRenderer.enabled = false;
        // _collideLineRenderer gets no fallback, so it must be assigned before Awake runs.
        _collideLineRenderer.enabled = false;
        // Clamped to at least 1 so the sampling step in AllVertexs is never zero or negative.
        reduceLineRate = reduceLineRate < 1 ? 1 : reduceLineRate;
    }
    /// <summary>
    /// 该方法会修改当前的可视化状态
    /// </summary>
    public void ToggleLine(bool target_status)
    {
        _lineRenderer.enabled = target_status;
        _collideLineRenderer.enabled = target_status;
    }



    /// <summary>
    /// 清除当前轨迹线段
    /// </summary>
    public void ClearLine()
    {
        record_vertexs = new Vector3[] { };
        _lineRenderer.SetPositions(new Vector3[] { });
        _collideLineRenderer.SetPositions(new Vector3[] { });
        _lineRenderer.enabled = false;
        _collideLineRenderer.enabled = false;
    }

    /// <summary>
    /// 更新当前轨迹线段
    /// </summary>
    /// <param name="shootPosition"></param>
    /// <param name="targetPosition"></param>
    /// <param name="shootVector"></param>
    /// <param name="gravity"></param>
    public void UpdateLine(Vector3 shootPosition, Vector3 targetPosition, Vector3 shootVector, Vector3 gravity)
    {
        record_vertexs = AllVertexs(shootPosition, targetPosition, shootVector, gravity);
        SetCollideLines(record_vertexs);
        _lineRenderer.enabled = true;
        _collideLineRenderer.enabled = true;
    }

    public void CopyLine(TrajectoryIndicatorLine original_line)
    {
        // Shares the other line's array rather than copying it, but the split is recomputed with
        // this line's own shellRadius and reduceColliderRate.
        record_vertexs = original_line.Vertexs;
        SetCollideLines(record_vertexs);
        _lineRenderer.enabled = true;
        _collideLineRenderer.enabled = true;
    }
    /// <summary>
    /// 将线段分成碰撞和非碰撞的两种线段
    /// </summary>
    private void SetCollideLines(Vector3[] vertexs)
    {
        int collideIndex = HitLineIndex(vertexs);

        // Any hit index past the third-to-last vertex becomes the last vertex, including the value
        // vertexs.Length that HitLineIndex can return. With 101 vertices, 99, 100 or 101 all
        // become 100, leaving line2 with that single point; line2 always starts at line1's last
        // point, so the two lines meet.
        collideIndex = collideIndex > vertexs.Length - 3 ? vertexs.Length - 1 : collideIndex;
        /// 非碰撞部分数据
        Vector3[] line1 = new Vector3[collideIndex + 1];
        /// 碰撞部分数据
        Vector3[] line2 = new Vector3[vertexs.Length - collideIndex];

        for (int i = 0; i < collideIndex + 1; i++)
        {
            line1[i] = vertexs[i];
        }
        for (int i = 0; i < vertexs.Length - collideIndex; i++)
        {
            line2[i] = vertexs[collideIndex + i];
        }
        _lineRenderer.positionCount = line1.Length;
        _lineRenderer.SetPositions(line1);

        _collideLineRenderer.positionCount = line2.Length;
        _collideLineRenderer.SetPositions(line2);
    }

    /// <summary>
    /// 获取所有点的位置
    /// </summary>
    /// <param name="shootPosition"></param>
    /// <param name="targetPosition"></param>
    /// <param name="shootVector"></param>
    /// <param name="gravity"></param>
    /// <returns></returns>
    private Vector3[] AllVertexs(Vector3 shootPosition, Vector3 targetPosition, Vector3 shootVector, Vector3 gravity)
    {
        Vector3 vectorXZ = shootVector;
        vectorXZ.y = 0;
        // Horizontal speed; zero horizontal speed gives a flight time of zero.
        float speedSin = vectorXZ.magnitude;

        Vector3 destanceXZ = targetPosition - shootPosition;
        destanceXZ.y = 0;
        // Only horizontal distance counts, so flight time is horizontal distance over horizontal
        // speed; target height is ignored, and the last point lies wherever the arc is at that
        // time.
        float destanceSin = destanceXZ.magnitude;

        /// caculate target timeTick
        float timeTickTarget = speedSin > 0 ? destanceSin / speedSin : 0;
        /// caculate count of points
        float detalTime = Time.fixedDeltaTime * reduceLineRate;
        // Regular samples are detalTime apart, and the exact target time is appended as the last
        // point; the -0.5 keeps the last regular sample at least half a step before it. With 2 s
        // of flight and a 0.02 s step this gives (int)99.5 + 2 = 101 points at 0, 0.02 .. 1.98 and
        // 2, and zero flight time gives 2 points, both at shootPosition.
        int pointsCount = (int)(timeTickTarget / detalTime - 0.5f) + 2;
        /// point value to write
        Vector3[] vertexs = new Vector3[pointsCount];
        /// caculate point position by parabola function
        for (int i = 0; i < pointsCount - 1; i++)
        {
            vertexs[i] = ParabolaPoint(shootVector, detalTime * i, gravity) + shootPosition;
        }
        /// caculate last point
        vertexs[pointsCount - 1] = ParabolaPoint(shootVector, timeTickTarget, gravity) + shootPosition;

        return vertexs;
    }

    /// <summary>
    /// 计算碰撞点，返回 碰撞体点位的索引
    /// </summary>
    /// <param name="vectors"></param>
    /// <returns></returns>
    private int HitLineIndex(Vector3[] vectors)
    {
        /// 碰撞点索引
        int hitLineIndex = 0;
        /// 降低碰撞检测的频率，使计算效率保持稳定
        int total = (vectors.Length - 1) / reduceColliderRate;
        /// 是否碰撞的标识
        bool colliderStatus = false;
        /// 防止数组长度不足，所以预留一个长度
        if ((vectors.Length - 1) % reduceColliderRate != 0)
        {
            // total is the number of capsule segments, (Length - 1) / reduceColliderRate rounded
            // up; 101 vertices at rate 3 give 33 + 1 = 34.
            total += 1;
        }
        /// 碰撞检测可用的点
        Vector3[] collideLine = new Vector3[total + 1];

        /// 使用length来计算可用点
        for (int i = 0; i < total; i++)
        {
            collideLine[i] = vectors[i * reduceColliderRate];
        }

        // The final vertex always closes the sample list, so the last, possibly shorter, segment
        // reaches the end of the arc; with those numbers the samples are vertices 0, 3 .. 99 and
        // 100.
        collideLine[total] = vectors[vectors.Length - 1];

        /// 碰撞检测
        for (int i = 0; i < total; i++)
        {
            // Sweeps a capsule of radius shellRadius between consecutive samples; only non-trigger
            // colliders count as a hit.
            Collider[] colliders = Physics.OverlapCapsule(collideLine[i], collideLine[i + 1], shellRadius);

            foreach (Collider c in colliders)
            {
                /// 判断碰撞体是否不为触发器
                if (!c.isTrigger)
                {
                    colliderStatus = true ;
                }
            }
            if (colliderStatus)
            {
                hitLineIndex = i;
                break;
            }
        }

        if (!colliderStatus)
        {
            return vectors.Length - 1;
        }

        /// 判定往后延续 shellRadius （小球半径）那么长的距离上是否存在碰撞，如果存在那么碰撞点往后延续
        hitLineIndex = hitLineIndex + 1 > total  ? total - 1 : hitLineIndex + 1;
        // After a hit, segment lengths are summed from the following segment until they exceed
        // shellRadius, moving the split about one radius past the hit. A hit on segment 5 at rate
        // 3 starts at 6, and if vertex 18 to 21 is longer than shellRadius the index ends at 7.
        float lenth = 0;
        for(; hitLineIndex < total; hitLineIndex++)
        {
            int destinationPointIndex = (hitLineIndex + 1) * reduceColliderRate > vectors.Length - 1 ? vectors.Length - 1 : (hitLineIndex + 1) * reduceColliderRate;
            int rootPointIndex = hitLineIndex * reduceColliderRate > vectors.Length - 1 ? vectors.Length - 1 : hitLineIndex * reduceColliderRate;
            lenth += (vectors[destinationPointIndex] - vectors[rootPointIndex]).magnitude;

            if ( lenth > shellRadius)
            {
                hitLineIndex = hitLineIndex + 1 > total ? total - 1 : hitLineIndex + 1;
                break;
            }
        }

        // The sample index is multiplied back by reduceColliderRate so that it matches the
        // vertex indices.
        if (hitLineIndex * reduceColliderRate <= vectors.Length - 1)
        {
            // Converts the sample index back to a vertex index, so segment 7 at rate 3 gives
            // vertex 21. If the sum never exceeds shellRadius the index reaches total, and 34 × 3
            // = 102 past vertex 100 returns 101, which SetCollideLines then clamps.
            return hitLineIndex * reduceColliderRate;
        }
        else
        {
            return vectors.Length ;
        }
    }

    /// <summary>
    /// 获取相应时刻该平衡抛的物体位置
    /// </summary>
    /// <param name="speedVector"></param>
    /// <param name="timeTick"></param>
    /// <param name="gravity"></param>
    /// <returns></returns>
    private Vector3 ParabolaPoint(Vector3 speedVector, float timeTick, Vector3 gravity)
    {
        // Constant-acceleration offset from the launch point, p = v·t + g·t²/2; v (10, 5, 0), g
        // (0, -9.81, 0) and t 1 give (10, 0.095, 0).
        return speedVector * timeTick + gravity * timeTick * timeTick / 2;
    }
}
