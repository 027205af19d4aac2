/*
 * Shows the child whose name exactly matches the given unit-type key and hides every other child;
 * when no child matches, all are hidden.
 */
using UnityEngine;
using Mivador.Unit;

namespace Mivador.UI
{
    public class UI_ArmsIcon : MonoBehaviour
    {
        public void SetArmIcon(string unitType)
        {
            foreach (Transform c in this.transform)
            {
                c.gameObject.SetActive(c.name == unitType);
            }
        }

        public void SetArmIcon(HeroKeys.HeroType unitType)
        {
            this.SetArmIcon(HeroKeys.GetKeyByType(unitType));
        }
    }
}
