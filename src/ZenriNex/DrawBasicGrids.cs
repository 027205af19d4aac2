/*
 * Draws a helper grid as gizmos on the object's local XZ plane. It draws lines parallel to Z, then
 * lines parallel to X, then a red line along X and a blue line along Z through the origin. Lines
 * sit at half-step offsets, so the origin lies at a cell centre and the axis lines run through the
 * middle of cells.
 */
using UnityEngine;

namespace ZenriNex
{
    /// <summary>
    /// 绘制辅助网格
    /// </summary>
    public class DrawBasicGrids : MonoBehaviour //用于绘制辅助网格的对象
    {
        [ExecuteInEditMode]
        [Header("网格尺寸")] public float GridSize = 2.5f; //网格尺寸
        [Header("网格线颜色")] public Color lineColor = new Color(0, 0, 0, 0.5f); //网格线颜色

        /// <summary>
        /// Each side of the origin gets count plus one lines, so 15 gives 32 lines per direction.
        /// </summary>
        [Header("以零点为中心，单侧网格数量")] public Vector2Int GridCount = new Vector2Int(15, 15);

        void OnDrawGizmos() //绘制网格
        {
            // All coordinates below are local, so the grid follows the object's position, rotation
            // and scale.
            Gizmos.matrix = transform.localToWorldMatrix; //设置绘图矩阵的结果是绘图将在物体坐标下绘制
            Vector3 _start, _end;
            _start = _end = Vector3.zero; //赋值0;
            Gizmos.color = lineColor;
            _start = _end = Vector3.zero; //初始化数据
            // Example: size 2.5 and count 15 make each line run from z -38.75 to 38.75.
            _start.z = -GridSize * GridCount.y - GridSize / 2; //初始化数据
            _end.z = GridSize * GridCount.y + GridSize / 2; //初始化数据
            for (int i = 0; i < GridCount.x + 1; i++) //循环绘制网格
            {
                // Step i draws a mirrored pair at plus and minus (i + 0.5) times the size. With
                // size 2.5, i 0 gives 1.25 and i 15 gives 38.75, the same as the line ends, so the
                // outer lines close the border.
                _start.x = _end.x = i * GridSize + GridSize / 2;
                Gizmos.DrawLine(_start, _end);
                _start.x = _end.x = -i * GridSize - GridSize / 2;
                Gizmos.DrawLine(_start, _end);
            }

            _start = _end = Vector3.zero; //赋值0
            _start.x = -GridSize * GridCount.x - GridSize / 2; //赋值
            _end.x = GridSize * GridCount.x + GridSize / 2; //赋值
            for (int i = 0; i < GridCount.y + 1; i++) //循环绘制网格
            {
                _start.z = _end.z = i * GridSize + GridSize / 2; //赋值
                Gizmos.DrawLine(_start, _end); //绘制线段
                _start.z = _end.z = -i * GridSize - GridSize / 2; //赋值
                Gizmos.DrawLine(_start, _end); //绘制线段
            }

            _start = _end = Vector3.zero; //赋值0
            Gizmos.color = Color.red; //XZ坐标的线段颜色赋值为红色
            // The axis lines span the same range as the grid lines, ending on the border.
            _start.x = -GridCount.x * GridSize - GridSize / 2; //赋值
            _end.x = GridCount.x * GridSize + GridSize / 2; //赋值
            Gizmos.DrawLine(_start, _end); //绘制
            _start = _end = Vector3.zero; //赋值0
            Gizmos.color = Color.blue; //ZY坐标的线段颜色赋值为蓝色
            _start.z = -GridCount.y * GridSize - GridSize / 2; //赋值
            _end.z = GridCount.y * GridSize + GridSize / 2; //赋值
            Gizmos.DrawLine(_start, _end); //绘制
        }
    }
}
