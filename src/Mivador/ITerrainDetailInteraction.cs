/*
 * Describes an object that cuts terrain detail by shape, radius, arc and velocity, and that tracks
 * entering and leaving water, with trails.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Mivador {
    public interface ITerrainDetailInteraction {
        TerrainDetailCutTypeEnum CutType { get; }
        float Radius { get; }
        float CurrentVelocity { get; }
        float HalfArcAngle { get; }
        Transform Owner { get; }

        /// <summary>
        /// Two overloads enter water, one from a prefab and one from a water profile, each at a
        /// given height.
        /// </summary>
        void OnEnterWater( GameObject pref, float height );
        void OnEnterWater( TerrainWaterProfile profile, float height );
        void OnExitWater( bool forceExit = false );

        bool InWater { get; }

        int EffectConfigMask { get; }

        List<TerrainDetailInteractionTrail> Trail { get; }
    }
}
