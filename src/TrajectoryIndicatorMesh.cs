using UnityEngine;
using Mivador;

/// <summary>
///  3D轨迹指示，维护状态：一条线路径的一个渲染Mesh
/// </summary>
public class TrajectoryIndicatorMesh : MonoBehaviour
{
    /// <summary>
    /// 渲染器
    /// </summary>
    public MeshRenderer _meshRenderer;

    /// <summary>
    /// Mesh的顶点信息数组
    /// </summary>
    public MeshFilter _meshFilter;

    public Mesh _mesh;

    private void Awake()
    {
        // _mesh has to be assigned in the inspector, or this throws.
        _mesh.Clear();
    }

    public void UpdateRendererVertex(Vector3[] vertexs)
    {

    }

}
