/*
 * Destroys its GameObject in Awake when the current censored region is listed in Censored. This
 * works because CensoredVersionConfig sets the region before any scene loads.
 */
using UnityEngine;

namespace Mivador
{
public class CensoredVersion_Hide : MonoBehaviour
{
    public CensoredVersionConfig.CensoredVersionEnum[] Censored;

    protected void Awake()
    {
        if(null == Censored)
        {
            return;
        }

        foreach (var c in Censored)
        {
            if(c == CensoredVersionConfig.CensoredVersion)
            {
                Destroy(this.gameObject);
                return;
            }
        }
        return;
    }
}
}
