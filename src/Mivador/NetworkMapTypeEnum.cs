/*
 * Network map modes; the InspectorName attributes set the labels that Unity's Inspector shows
 * instead of the member names.
 */
using UnityEngine;

namespace Mivador {
    public enum NetworkMapTypeEnum {
        [InspectorName("未设置")]
        Unknown, 
        [InspectorName("多人协作(Coop)")]
        Coop, 
        [InspectorName("多人战役(Campaign)")]
        Campaign,
        [InspectorName("多人对抗(PVP)")]
        PVP
    }
}
