/*
 * Keeps the set of registered carrier platforms and picks one that a troop may board at a world
 * position. Carriers add and remove themselves; null is ignored, and the set makes repeated
 * registration harmless.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Mivador.Unit
{
    public class TroopUnitCarrierPlatformMgr : Share<TroopUnitCarrierPlatformMgr>
    {
        private readonly HashSet<TroopUnitCarrierPlatform> m_hash = new HashSet<TroopUnitCarrierPlatform>();

        private TroopUnitCarrierPlatformMgr()
        { }

        public void Register(TroopUnitCarrierPlatform c)
        {
            if (null != c)
            {
                m_hash.Add(c);
            }
        }

        public void UnRegister(TroopUnitCarrierPlatform c)
        {
            if (null != c)
            {
                m_hash.Remove(c);
            }
        }

        public void Clear()
        {
            m_hash.Clear();
        }

        /// <summary>
        /// Compares grid cells, not distances. A carrier qualifies only if it is alive, is not the
        /// troop's own, is in the same group, does not already hold the troop, shares pos's cell
        /// and is empty. The first match in set order is returned; with several matches, which one
        /// wins is unspecified. t is dereferenced as soon as a live carrier that is not its own is
        /// checked.
        /// </summary>
        public bool IsPointerOverCarrier(Troop t, Vector3 pos, out TroopUnitCarrierPlatform c)
        {
            var rtn = false;
            c = null;
            var v3Int = GameUtility.Position2GridIndexV3(pos, true);
            foreach (TroopUnitCarrierPlatform v in m_hash)
            {
                if (!v.IsUnitAlive)
                {
                    continue;
                }
                if (v.ParentTroop == t)
                {
                    continue;
                }

                if (t.GroupID != v.GroupID)
                {
                    continue;
                }

                if (v.ContainPassenger(t))
                {
                    continue;
                }

                var v3IntCarrier = GameUtility.Position2GridIndexV3(v.transform.position, true);
                if (v3IntCarrier != v3Int)
                {
                    continue;
                }
                
                if (v.HasPassenger)
                {
                    continue;
                }

                
                c = v;
                rtn = true;
                break;
            }

            return rtn;
        }
    }
}
