/*
 * Battle selection input: camera, hold state, per-frame update and selection rectangle.
 */
using UnityEngine;

namespace Mivador.Core {
    public interface BattleUserSelectInterface {
        Camera Cam { get; set; }

        bool Hold { get; }

        void Update();

        Rect AreaSelect { get; }
    }
}
