/*
 * Chooses between a single-team and a multi-team UI layout.
 */
using UnityEngine;
using UnityEngine.Events;

namespace Mivador {
    public enum Network_Team_UIEnum {
        OneTeamUI,
        SeveralTeamsUI,
    }
}
