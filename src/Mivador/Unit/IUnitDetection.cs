/*
 * Detector side: a type string, a grade, and the current target object, in the same shape as
 * IUnitExpose.
 */
using UnityEngine;

namespace Mivador.Unit {
    public interface IUnitDetection {
        string DetectionType {
            get;
        }
        int DetectionGrade {
            get;
        }
        GameObject CurTarget {
            get;
        }
    }

}
