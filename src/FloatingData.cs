/*
 * Per-object buoyancy tuning asset that Water reads on every physics step: displaced height, lift
 * and drag scales, spray scale, and the local axis to turn toward water-up with its torque
 * strength.
 */
using UnityEngine;

[CreateAssetMenu(menuName = "ZenriNex/FloatingData ")]
public class FloatingData : ScriptableObject
{
    [Header("最大排开水体积")]public float MAXFLOATRATE = 1f;
    [Header("水中最大阻力系数")]public float DRAGRATE = 1f;
    
    [Header("物体排水高度")]public float OBJHIGHT = 0.1f;

    [Header("水花大小")] public float SPRAYSIZERATE = 0.005f;

    [Header("朝上的轴")] public Vector3 FLOATINGROTATION = Vector3.up;
    [Header("转动扭矩大小")] public float FLOATINGROTATIONFOCE = 1f;
}
