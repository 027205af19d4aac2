/*
 * Hides this object once the troop unit found among its parents dies. Awake hooks that unit's
 * death event and OnDestroy unhooks it, so nothing is hooked when no parent unit exists.
 */
using UnityEngine;
using Mivador.UI;
using LORVIRA;
using Mivador.Unit;

namespace Mivador.Unit
{
    public class BuildingRayCastIndicator : MonoBehaviour
    {
        TroopUnit _tu = null;
        protected void Awake()
        {
            _tu = GetComponentInParent<TroopUnit>();
            if (null != _tu)
            {
                _tu.OnUnitDeath += OnUnitDeath;
            }
        }

        void OnUnitDeath(Vector3 velocity)
        {
            gameObject.SetActive(false);
        }
        protected void OnDestroy()
        {
            if (null != _tu)
            {
                _tu.OnUnitDeath -= OnUnitDeath;
            }
        }
    }
}
