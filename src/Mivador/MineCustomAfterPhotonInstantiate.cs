/*
 * Sizes a spawned mine's markers from its Photon instantiation data. Item 2 scales the direct
 * child named RangeShower, and item 3 scales FuzeShower, both uniformly. Any failure, such as too
 * few items or values that are not floats, is swallowed and leaves the scales unchanged.
 */
using Photon.Pun;
using UnityEngine;

namespace Mivador
{
    public class MineCustomAfterPhotonInstantiate : MonoBehaviour, ICustomAfterPhotonInstantiate
    {
        void ICustomAfterPhotonInstantiate.CustomAfterPhotonInstantiate(PhotonMessageInfo info)
        {
            try
            {
                object[] origin_data = info.photonView.InstantiationData;

                float radius = (float)origin_data[2];
                float fuzeRadius = (float)origin_data[3];

                foreach (Transform t in transform)
                {
                    if (t.name == "FuzeShower")
                    {
                        t.transform.localScale = fuzeRadius * Vector3.one;
                    }
                    if (t.name == "RangeShower")
                    {
                        t.transform.localScale = radius * Vector3.one;
                    }
                }
            }
            catch { }
        }
    }
}
