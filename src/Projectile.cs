/*
 * Holds launch settings: prefab, target, horizontal speed, maximum vertical launch angle and
 * windage.
 */
using UnityEngine;

public class Projectile : MonoBehaviour
{
    public GameObject Prefab;

    public Transform TargetPos;

    public float SpeedH = 8;

    [HeaderAttribute("最大发射角度(垂直方向)")]
    public float MaxProjectileVerticalAngle = 60;

    public float Windage = 1;

    // Update is called once per frame
    void Update()
    {

    }
}
