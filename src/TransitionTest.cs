/*
 * Blends a transition virtual camera between an overlook camera and a shoulder camera every frame,
 * driven by the Inspector slider lerpValue. Position, rotation and field of view each use their
 * own easing curve from LerpMode, scaled by their own fix factor. The eased values and all camera
 * transforms are copied into public fields so they can be watched in the Inspector.
 */
using UnityEngine;
using UnityEngine.UI;
using Cinemachine;

public class TransitionTest : MonoBehaviour
{


    #region 字段

    public CinemachineVirtualCamera OverlookCamera; //小地图内部俯瞰
    public CinemachineVirtualCamera ShoulderSurfingCamera; //小地图外部俯瞰
    public CinemachineVirtualCamera TransitionCamera; //过渡相机

    public Camera Cam; //真实摄像机

    [Header("差值百分比")]
    [Range(0, 1)]
    public float lerpValue;
    /// <summary>
    /// These multiply the eased value. Left at 0, the transition camera stays on the overlook
    /// camera. Above 1, it reaches the shoulder camera early, because the lerps clamp t to the
    /// range 0 to 1.
    /// </summary>
    public float T_LerpFix;
    public float R_LerpFix;
    public float F_LerpFix;


    [Header("参数显示")]
    public Vector3 T_OverLookCamera;
    public Vector3 R_OverLookCamera;
    public Vector3 T_ShoulderSurfingCamera;
    public Vector3 R_ShoulderSurfingCamera;
    public Vector3 T_TransitionCamera;
    public Vector3 R_TransitionCamera;
    public Vector3 T_Cam;
    public Vector3 R_Cam;



    [Header("插值数值显示")]
    public float YAxisCircleValue;
    public float XAxisCircleValue;
    public float SinValue;
    public float MinusCosValue;

    public LerpMode PositionMode;
    public LerpMode RotationMode;
    public LerpMode FOVMode;
    #endregion




    public float YAxisCircle(float x)
    {
        // Starts slowly and ends steeply: at x = 0.5 it gives 1 - sqrt(0.75), about 0.13.
        return -Mathf.Sqrt(1 - x * x) + 1; ; //折起来的四分之一圆,对称y轴
    }

    public float XAxisCircle(float x)
    {
        // Starts steeply and levels off: at x = 0.5 it gives sqrt(0.75), about 0.87.
        return Mathf.Sqrt(1 - Mathf.Pow((x - 1), 2)); //x轴圆的 上四分之一,对称y
    }

    public enum LerpMode { YAxisCircle, XAxisCircle, Sin, MinusCos, Lerp }

    /// <summary>
    /// Every mode maps 0 to 0 and 1 to 1; the modes differ only in how they get there.
    /// </summary>
    public float GetLerpValue(LerpMode lerpMode)
    {
        // The 0 to 1 slider becomes 0 to 90 degrees in radians, so at 0.5 Sin gives about 0.71 and
        // MinusCos about 0.29.
        float angle = Mathf.Lerp(0, 90, lerpValue) * Mathf.Deg2Rad;
        switch (lerpMode)
        {
            case LerpMode.Lerp:
              return lerpValue;           

            case LerpMode.MinusCos:
                return 1 - Mathf.Cos(angle); //对称90度中点
                

            case LerpMode.Sin:
                return Mathf.Sin(angle);                

            case LerpMode.XAxisCircle:
                return XAxisCircle(lerpValue);
                

            case LerpMode.YAxisCircle:
                return YAxisCircle(lerpValue);
                

            default:
               return lerpValue;                
        }

        
    }

    private void Update()
    {

        float angle = Mathf.Lerp(0, 90, lerpValue);

        YAxisCircleValue =  GetLerpValue(LerpMode.YAxisCircle);
        XAxisCircleValue = GetLerpValue(LerpMode.XAxisCircle);
        SinValue = GetLerpValue(LerpMode.Sin);
        MinusCosValue = GetLerpValue(LerpMode.MinusCos);

       





        TransitionCamera.transform.position = Vector3.Lerp(OverlookCamera.transform.position, ShoulderSurfingCamera.transform.position, GetLerpValue(PositionMode) * T_LerpFix);

        // Rotations are interpolated along the shortest arc, so going from 350 to 10 turns 20
        // degrees.
        TransitionCamera.transform.rotation = Quaternion.Slerp(OverlookCamera.transform.rotation, ShoulderSurfingCamera.transform.rotation, GetLerpValue(RotationMode) * R_LerpFix);

        TransitionCamera.m_Lens.FieldOfView = Mathf.Lerp(OverlookCamera.m_Lens.FieldOfView, ShoulderSurfingCamera.m_Lens.FieldOfView, GetLerpValue(FOVMode) * F_LerpFix);







        // The snapshots are taken after the blend, so the transition camera fields show this
        // frame's result.
        T_OverLookCamera = OverlookCamera.transform.position;
        R_OverLookCamera = OverlookCamera.transform.eulerAngles;

        T_ShoulderSurfingCamera = ShoulderSurfingCamera.transform.position;
        R_ShoulderSurfingCamera = ShoulderSurfingCamera.transform.eulerAngles;

        T_TransitionCamera = TransitionCamera.transform.position;
        R_TransitionCamera = TransitionCamera.transform.eulerAngles;

        // Cam must be assigned, because it is read every frame without a check.
        T_Cam = Cam.transform.position;
        R_Cam = Cam.transform.eulerAngles;

    }

}
