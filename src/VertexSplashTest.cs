/*
 * Animates a mesh's vertex heights every frame as a splash. The height combines a cone that is
 * tallest at the centre with ripples that travel along horizontal distance. Both are scaled by
 * masks that vary with the vertex's angle around the Y axis and with time. Awake copies the
 * original vertices, Start finds the farthest horizontal distance used to normalise, and Update
 * rebuilds every height from the copy.
 */
using UnityEngine;

public class VertexSplashTest : MonoBehaviour
{
    /// <summary>
    /// Largest horizontal distance of any original vertex, set in Start and used as the divisor in
    /// the falloffs.
    /// </summary>
    private float farestDis = 0.0f;

    /// <summary>波峰高度</summary>
    public float MAXHIGHT = 2.5f;
    /// <summary>波的大小</summary>
    public float SPLASHSIZE = 0.2f;
    /// <summary>旋转角度</summary>
    public float EDGEMOUNT = 30f;
    /// <summary>随机相位幅度</summary>
    public float RANDOMRANGE = 0.05f;
    /// <summary>每圈波数</summary>
    public float PHASE = 10.0f;
    /// <summary>速度</summary>
    public float CHANGESPEED = 5;
    /// <summary>波谷深度</summary>
    public float GULLYDEPTH = 0.7f;

    private Vector3[] baseVertex;
    private Vector3[] nowVertex;

    private Mesh mesh;

    private void Awake()
    {
        // MeshFilter.mesh gives this object its own mesh instance, so vertex edits do not change
        // the shared asset.
        mesh        = GetComponent<MeshFilter>().mesh;

        // Each read of mesh.vertices returns a new array, so baseVertex keeps the untouched
        // original while nowVertex is rewritten.
        baseVertex = mesh.vertices;
        nowVertex  = mesh.vertices;
    }

    private void Start()
    {
        foreach (var vertex in baseVertex)
        {

            // Keeps the running maximum of each vertex's distance in the XZ plane.
            farestDis = farestDis > HorDistance(vertex) ? farestDis : HorDistance(vertex);
            Debug.Log(vertex);
        }
    }

    private void Update()
    {
        // A single random phase per frame is shared by all vertices, so the whole ripple jitters
        // together.
        float randomOffset = Random.Range(-RANDOMRANGE, RANDOMRANGE);

        for (int i = 0; i < baseVertex.Length; i++)
        {
            // Each frame starts from the original vertex, so heights never accumulate; only y is
            // replaced.
            nowVertex[i] = baseVertex[i];

            float distance = HorDistance(nowVertex[i]);
            // endMask spans 1-GULLYDEPTH to 1 (0.3 to 1 at the default 0.7). The ripple weight
            // falls from 1 at the centre to 0.1 at farestDis, and the last factor swings between
            // 0.5 and 1.
            float degree = HorDigree(nowVertex[i]);

            //波谷渐变mask
            var endMask = (0.5f + Mathf.Sin(degree * EDGEMOUNT + Time.time * CHANGESPEED) / 2f) * GULLYDEPTH + 1f - GULLYDEPTH;

            //渲染
            nowVertex[i].y = (SPLASHSIZE * Mathf.Sin(60 * distance - Time.time * 20f + degree * PHASE + randomOffset) * (0.9f * (farestDis - distance) / farestDis + 0.1f) + Slash(distance)) * endMask *
                (0.75f + Mathf.Sin(degree * 3f + Time.time * 10f) / 4f);
        }

        mesh.vertices = nowVertex;
    }

    private Vector3 NewPosition(Vector3 oPos) { return Vector3.zero; }

    private float HorDistance(Vector3 pos) { return new Vector3(pos.x, 0, pos.z).magnitude; }

    /// <summary>
    /// Returns Atan(x/z) in radians, so (1,0,1) and (-1,0,-1) both give π/4. When z is 0 it returns
    /// 0 for x ≥ 0 and 180 otherwise.
    /// </summary>
    private float HorDigree(Vector3 pos)
    {
        if (pos.z != 0)
        {
            return Mathf.Atan(pos.x / pos.z);
        }

        if (pos.x >= 0)
        {
            return 0f;
        }

        if (pos.x < 0)
        {
            return 180f;
        }

        return 0f;
    }

    /// <summary>
    /// Linear cone that equals MAXHIGHT at the centre and 0 at farestDis; with MAXHIGHT 2.5, half
    /// the distance gives 1.25.
    /// </summary>
    private float Slash(float x) { return MAXHIGHT * (1f - x / farestDis); }
}
