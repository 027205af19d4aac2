/*
 * Holds the wind settings that ClothController reads: a steady acceleration and a random
 * acceleration.
 */
using UnityEngine;

public class FlagWindController : MonoBehaviour
{
    [Header("风力方向和大小")] public Vector3 externalAcceleration;           // 风力的方向和大小
    [Header("风力随机的方向和大小")] public Vector3 randomAcceleration;       // 随机风力的大小
}
