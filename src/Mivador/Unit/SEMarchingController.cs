/*
 * Drives one marching sound from the infantry near the listener. Each frame it collects heavy,
 * melee and ranged units within ValiableRange and computes a speed-weighted centre and spread. It
 * sets volume from the summed speed and spatial blend from distance over spread, then moves itself
 * to that centre. Start falls back to the AudioMgr listener when none is assigned.
 */
using UnityEngine;

namespace Mivador.Unit
{
    public class SEMarchingController : MonoBehaviour
    {
        public AudioSource ASMarching;
        public Transform Listener;

        public float ValiableRange = 80f;

        public float MiniumMovingUnit = 5f;

        public float SpeedMaxVolume = 1f;

        private void Update()
        {
            if (Listener == null)
            {
                return;
            }

            var l = Singleton<TroopUnitMgr>.shared.NearestUnitsAtPosition
                (Listener.position,
                null,
                new Vector2(0,
                ValiableRange),
                new Vector2(-ValiableRange, ValiableRange),
                false,
                TroopUnitMgr.DetectTypeEnum.Sphere,

                TroopUnit.TroopUnitTypeEnum.HEAVY |
                TroopUnit.TroopUnitTypeEnum.MELEE |
                TroopUnit.TroopUnitTypeEnum.RANGE);

            // Each unit's position is weighted by its capped speed over SpeedMaxVolume, and
            // dividing by flock over SpeedMaxVolume turns the sum into a weighted mean. Units
            // standing still add nothing, and if none move the centre stays at the world origin.
            Vector3 massCenter = Vector3.zero;

            float flock = 0f;

            foreach (var u in l)
            {
                var v = u.Agent.velocity;
                var speed = Mathf.Min(v.magnitude, SpeedMaxVolume);
                flock += speed;
                massCenter += u.AgentPosition * (speed / SpeedMaxVolume);
            }

            if (l.Count > 0)
            {
                if (flock > 0)
                {
                    massCenter /= flock / SpeedMaxVolume;
                }
            }

            // The speed-weighted mean distance of moving units from the centre, used as the
            // crowd's spread.
            float speedScalar = 0f;
            foreach (var u in l)
            {
                var v = u.Agent.velocity;
                var speed = Mathf.Min(v.magnitude, SpeedMaxVolume);
                var dis = u.AgentPosition - massCenter ;
                speedScalar += dis.magnitude * (speed / SpeedMaxVolume);
            }

            if( l.Count > 0)
            { 
                if (flock > 0)
                {
                    speedScalar /= flock / SpeedMaxVolume;
                }
            }

            var disToListener = massCenter - Listener.position;

            // For example, with SpeedMaxVolume 1 and MiniumMovingUnit 5, eight units at full speed
            // give a volume of 3, and four give 0.
            flock -= MiniumMovingUnit;
            ASMarching.volume = Mathf.Max(0, flock);

            // A listener at least one spread away from the centre gets a blend of 1, meaning fully
            // 3D. Closer listeners get a proportionally more 2D sound.
            ASMarching.spatialBlend = Mathf.Clamp01(disToListener.magnitude / speedScalar);
            transform.position = massCenter;
        }

        void Start()
        {
            if (Listener == null)
            {
                Listener = AudioMgr.current?._CurrentListener.transform;
            }
        }
    }
}
