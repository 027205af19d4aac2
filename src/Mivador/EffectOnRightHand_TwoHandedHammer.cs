/*
 * Registers this GameObject as the right-hand effect of the parent TroopUnitTwoHandedHammer, if
 * there is one, and deactivates it at startup.
 */
using UnityEngine;
using Mivador.Unit;

namespace Mivador
{
    public class EffectOnRightHand_TwoHandedHammer : MonoBehaviour
    {
        protected void Awake()
        {
            var tu=GetComponentInParent<TroopUnitTwoHandedHammer>();
            if(null!= tu)
            {
                tu.EffectOnRightHand = this.gameObject;
            }
            this.gameObject.SetActive(false);
        }
    }
}
