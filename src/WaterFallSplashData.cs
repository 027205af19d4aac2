/*
 * An asset describing waterfall splash waves. It holds a list of wave sources with speed,
 * frequency, amplitude and range. It also holds a list of attenuation zones with a centre, a
 * radius and an optional reverse flag. Cone height and edge attenuation values complete it.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using UnityEngine.Rendering;
[CreateAssetMenu(fileName = "YCWaterFallData", menuName = "ZenriNex/WaterfallData")]
public class WaterFallSplashData : ScriptableObject
{
    [Header("波源列表")]
    public List<WaveSourceData> waveSorceList;
    [Header("衰减源列表")]
    public List<WaveRangeData> waveRangeList;
    [Header("圆锥高度")]
    public float MAXHIGHT = 0.5f;
    [Header("边缘衰减程度")]
    public float ATTENUATE = 0.8f;
    [Serializable]
    public class WaveSourceData
    {
        public bool reverseWave;
        public Vector3 waveSorce = Vector3.zero;
        public float speed = 1;
        public float frequency = 1;
        public float amplitude = 1;
        public float range = -1;
    }
    [Serializable]
    public class WaveRangeData
    {
        [Header("反向衰减")]
        public bool reverseRange;
        [Header("衰减中心")]
        public Vector3 rangeCenter = Vector3.zero;
        [Header("衰减半径")]
        public float radius = 1.0f;
    }
}
