/*
 * Times 10000 NearstGrids queries from this object's position, using the configured distance range
 * and detection type. It logs the elapsed wall-clock milliseconds through Debug.LogErrorFormat.
 */
using Mivador.Unit;
using System;
using UnityEngine;

namespace Mivador.TestCase
{
    public class TestCaseDetection : MonoBehaviour
    {
        public Vector2 DistanceRange = new Vector2(0, 1.0f);
        public TroopUnitMgr.DetectTypeEnum DetectType = TroopUnitMgr.DetectTypeEnum.Cylinder;
        public void OnTest()
        {
            var t = DateTime.Now;
            for (int i = 0; i < 10000; ++i)
            {
                Singleton<TroopUnitMgr>.shared.NearstGrids(transform.position, DistanceRange, DetectType);
            }
            Debug.LogErrorFormat("DetectTypeEnum.Box costs {0} ms", (DateTime.Now - t).TotalMilliseconds);

        }
    }
}
