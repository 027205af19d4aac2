/*
 * When this part first catches fire, it sets every OnFire under the parent burning via
 * SetSelfFire(1000). It also clears firstOnfire on all sibling instances, this one included, so
 * the spread happens once per parent rather than once per part.
 */
using UnityEngine;

public class InteractiveCutableTreeMakeAllFire : MonoBehaviour
{
    public OnFire onFire;
    public bool firstOnfire = true;
    private void Update()
    {
        if(onFire.isOnfire && firstOnfire)
        {
            var parentObj = this.transform.parent.gameObject;
            var effects = parentObj.GetComponentsInChildren<InteractiveCutableTreeMakeAllFire>();
            var fires = parentObj.GetComponentsInChildren<OnFire>();
            foreach (var item in effects)
            {
                item.firstOnfire = false;
            }
            foreach (var item in fires)
            {
                item.SetSelfFire(1000);
            }
        }
    }
}
