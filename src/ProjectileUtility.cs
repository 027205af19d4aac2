/*
 * Ballistic helpers. ProjectileSpeedV treats horizontal speed as slowed by windage and vertical
 * speed as slowed by gravity. It solves the flight time from the horizontal distance, then finds
 * the vertical speed that covers the height change in that time. The range helpers turn a firing
 * range into a launch speed from gravity's magnitude.
 */
using UnityEngine;

public class ProjectileUtility
{
    /// <summary>
    /// Returns (horizontal, vertical) launch speed, or zero when no positive flight time exists.
    /// </summary>
    public static Vector2 ProjectileSpeedV(float speedH, float windage, Vector3 startPos, Vector3 endPos, float maxSpeedVRatio)
    {
        maxSpeedVRatio = 1.3089969f;

        Vector2 speed2d = Vector2.zero;
        float oriSpeedH = speedH;
        float speedV = 0;

        Vector3 P = endPos - startPos;

        float deltaY = P.y;
        P.y = 0;

        float deltaX = P.magnitude;


        //垂直速度修正->整体速度值计算
        //结束坐标低于起始坐标时，限定速度整体不超过落地高度所需垂直速度耗时内所能达到的速度,防止有些高处发射物速度缓慢

        if (deltaY < -1)
        {
            // For a target more than 1 below, time is the fall time for the drop plus sqrt(4/g),
            // and speedH is capped to what covers the distance in that time under windage.
            float t_tempV = Mathf.Sqrt(2 * Mathf.Abs(deltaY) / Mathf.Abs(Physics.gravity.y)) + Mathf.Sqrt(4f / Mathf.Abs(Physics.gravity.y));
            P.y = 0;
            speedH = Mathf.Min(speedH, (P.magnitude + 0.5f * windage * t_tempV * t_tempV) / t_tempV);
        }
        if(deltaY > 1)
        {
            float addedXMagnitude = 0;

            // For a target more than 1 above, addedXMagnitude is 0, so time is the free-fall time
            // over the height.
            float maxTime = Mathf.Sqrt(2 * Mathf.Abs(deltaY + addedXMagnitude) / Mathf.Abs(Physics.gravity.y)) + Mathf.Sqrt(2 * addedXMagnitude / Mathf.Abs(Physics.gravity.y));
            P.y = 0;
            speedH = Mathf.Min(speedH, (P.magnitude + 0.5f * windage * maxTime * maxTime) / maxTime);
        }

        //水平速度修正->整体速度值计算
        float lowerSqrt = 4*speedH*speedH - 8*windage * deltaX;
        // Solves 0.5·windage·t² - speedH·t + deltaX = 0. A negative discriminant means the
        // distance is out of reach, so it shrinks to the maximum speedH²/(2·windage).
        if (lowerSqrt < 0)
        {
            deltaX = 0.5f * speedH * speedH / windage;
            lowerSqrt = 0;
        }
        else
        {
            lowerSqrt = Mathf.Sqrt(lowerSqrt);
        }


        float flightTime = 0;

        //水平速度修正->飞行时间计算
        if (windage > 0)
        {
            float t_highTime = (2 * speedH + lowerSqrt) / (2 * windage);
            float t_lowTime = (2 * speedH - lowerSqrt) / (2 * windage);

            // Takes the earlier positive root. With speedH 8, windage 1 and deltaX 24, sqrt(256 -
            // 192) = 8 gives roots 12 and 4, so t = 4. At level height with g 9.81, speedV is
            // 0.5·9.81·16/4 = 19.62.
            flightTime = t_lowTime > 0 ? t_lowTime : t_highTime;
        }
        else
        {
            flightTime = deltaX / speedH;
        }

        //当飞行时间小于等于0，不发射
        if (flightTime <= 0) return speed2d;


        //垂直速度计算
        speedV = (deltaY + 0.5f * Mathf.Abs(Physics.gravity.y) * flightTime * flightTime) / flightTime;

        //垂直速度修正
        if (Mathf.Abs(speedV) / speedH > maxSpeedVRatio)
        {
            // Keeps the sign and clamps to ratio times speedH; for raised targets, speedH goes
            // back to the caller's value.
            speedV = Mathf.Sign(speedV) * speedH * maxSpeedVRatio;

            if (deltaY > 1)
            {
                speedH = oriSpeedH;
            }
        }

        speed2d.x = speedH;
        speed2d.y = speedV;

        return speed2d;
    }

    /// <summary>
    /// 计算射程公式(抛物线下落末速度小于45度)
    /// </summary>
    public static float ProjectileSpeed_Range_Parabola(float firing_range)
    {
        // Sin(PI/2) is 1, so this is sqrt(g·range): range 10 with g 9.81 gives about 9.9.
        return Mathf.Sqrt(Mathf.Abs(Physics.gravity.y) * firing_range / Mathf.Sin(Mathf.PI / 2));

    }

    public static Vector3 ProjectileVelocity_Range_Parabola(float firing_range, Vector3 direction)
    {
        return direction.normalized * ProjectileSpeed_Range_Parabola(firing_range);
    }

    /// <summary>
    /// 计算射程公式(抛物线下落末速度小于maxlapse)
    /// </summary>
    /// <param name="max_lapse">最初速度与地面夹角弧度,越接近45度射程越远。0.78525 = 45度</param>
    public static float ProjectileSpeed_Lapse_Parabola(float firing_range, float max_lapse)
    {
        // Sin(PI/2) is 1 and Cos(PI/2) is about zero, so this is range·sqrt(g/(1 - max_lapse)),
        // and max_lapse must stay below 1.
        return firing_range * Mathf.Sqrt(Mathf.Abs(Physics.gravity.y) / (Mathf.Sin(Mathf.PI / 2) - Mathf.Cos(Mathf.PI / 2) * max_lapse - max_lapse));

    }

    public static Vector3 ProjectileVelocity_Lapse_Parabola(float firing_range, float max_lapse, Vector3 direction)
    {
        return direction.normalized * ProjectileSpeed_Lapse_Parabola(firing_range, max_lapse);
    }


}
