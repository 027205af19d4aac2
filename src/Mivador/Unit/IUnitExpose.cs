/*
 * Exposed side: a type string, a grade, and the exposed game object.
 */
using UnityEngine;

namespace Mivador.Unit {
    public interface IUnitExpose {
        string ExposeType {
            get;
        }
        int ExposeGrade {
            get;
        }
        GameObject ExposeGameObject {
            get;
        }
    }
}
