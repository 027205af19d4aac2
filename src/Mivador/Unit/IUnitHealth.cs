/*
 * Health with current, maximum and original maximum HP, a read-only percent, and integer damage.
 */
using UnityEngine;

namespace Mivador.Unit {
    public interface IUnitHealth {
        bool IsUnitAlive { get; }
        int HP { get; set; }
        int MaxHP { get; set; }
        float Percent { get; }
        int OrgMaxHP { get; set; }

        bool TakeDamage(int damage);
        GameObject gameObject { get; }
    }

}
