/*
 * Components expose an active state; the key constants name the function components, and each
 * value equals its name.
 */
using UnityEngine;

namespace Mivador.Unit {
    public interface IUnitFunctionComponent {
        UnitFunctionComponentActive FuncActive { get; }
    }

    public static class UnitFunctionComponentKey {
        public const string EnemyDetection = "EnemyDetection";
        public const string AttackDetection = "AttackDetection";
        public const string PathFinding = "PathFinding";
        public const string EventHandler = "EventHandler";
    }
}
