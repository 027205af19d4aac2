/*
 * After Photon instantiation, uniformly scales the direct children named FuzeShower and
 * RangeShower by the fuse radius and range held in instantiation data slots 3 and 2.
 */
using Photon.Pun;
using UnityEngine;
using UnityEngine.UI;
using Mivador;

public class TrapCustomAfterPhotonInstantiate : MonoBehaviour, ICustomAfterPhotonInstantiate
{
    public void CustomAfterPhotonInstantiate(PhotonMessageInfo info)
    {
        try
        {
            object[] instantiationData = info.photonView.InstantiationData;
            // A missing or non-float entry throws before the loop, and the catch leaves both
            // scales unchanged.
            float range = (float)instantiationData[2];
            float fuseRadius = (float)instantiationData[3];
            foreach(Transform c in transform)
            {
                if(c.name == "FuzeShower")
                {
                    c.transform.localScale = fuseRadius * Vector3.one;
                }
                if(c.name == "RangeShower")
                {
                    c.transform.localScale = range * Vector3.one;
                }
            }
        }
        catch { }
    }
}
