/*
 * Works in edit mode too. It owns a separate holder object carrying DrawBasicGrids. Each enable
 * replaces the holder, destruction removes both, and UpdateGrid lifts the holder by alt grid
 * steps.
 */
using UnityEngine;

namespace ZenriNex
{
    [ExecuteInEditMode]
    public class BasicGridController : MonoBehaviour //可被编辑器调用的类
    {
        public float alt = 0;

        public GameObject basicGridHolder; //网格画布
        public DrawBasicGrids basicGridScript; //绘制网格的脚本

        void OnEnable() //启用时执行
        {
            // Destroying the previous holder keeps repeated enables from leaving extra holders
            // behind.
            if (basicGridHolder != null) DestroyImmediate(basicGridHolder);
            basicGridHolder = new GameObject("BasicGridHolder"); //创建网格画布名
            basicGridScript = basicGridHolder.AddComponent<DrawBasicGrids>(); //附加绘制网格脚本
        }

        void OnDestroy() //销毁时执行
        {
            DestroyImmediate(basicGridScript); //立即销毁绘制网格脚本对象
            DestroyImmediate(basicGridHolder); //立即销毁网格画布
        }

        public void UpdateGrid()
        {
            if (basicGridScript != null)
            {
                // The holder has no parent, so this is its world height. Example: alt 2 with grid
                // size 2.5 gives height 5.
                basicGridHolder.transform.localPosition = new Vector3(0,
                    alt * basicGridScript.GridSize, 0); //设置网格高度
            }
        }
    }
}
