/*
 * Ignites all remaining OnFire children at once when their combined fire debuff crosses
 * setFireThreshold. Start records the original child count; each frame, the sum over surviving
 * children is divided by their number and multiplied by that count.
 */
using UnityEngine;

public class InteractiveObjCutableTreeFireTotal : MonoBehaviour
{
    OnFire[] onFires;
    public int setFireThreshold = 100;
    int allFireCounts;
    bool unFire = true;
    private void Start()
    {
        onFires = gameObject.GetComponentsInChildren<OnFire>();
        allFireCounts = onFires.Length;
    }

    private void Update()
    {
        
        int isFireAccumulation = 0;
        int AverageFireDebuff = 0;
        if (unFire)
        {
            foreach (var item in onFires)
            {
                if (item != null)
                {
                    AverageFireDebuff += item.fireDebuffTotal;
                    isFireAccumulation++;
                }
            }
            isFireAccumulation = isFireAccumulation > 0 ? isFireAccumulation : 1;

            // Integer math: four original children with two left at 30 and 40 give 70*4/2 = 140,
            // which is above the default 100.
            if (AverageFireDebuff*allFireCounts /isFireAccumulation >setFireThreshold)
            {
                foreach (var item in onFires)
                {
                    if(item != null)
                    {
                        item.SetSelfFire(100000);
                    }
                }
            }
        }
    }
}
