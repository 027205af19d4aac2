/*
 * Adds map grid info where a building stood once its parent troop unit dies. The death handler
 * builds grid info from a MapGridInfoData and passes it to the map grid manager at the grid cell
 * under that data's position. Awake subscribes, OnDestroy unsubscribes, and the empty lifecycle
 * methods do nothing.
 */
using UnityEngine;
using Mivador.UI;
using LORVIRA;

namespace Mivador.Unit
{
    public class TroopUnitBuildAfterDeathUpdateGridInfo : MonoBehaviour
    {
        public MapGridInfoData Data;

        TroopUnit _tu = null;
        protected void Awake()
        {
            if(null == Data)
            {
                // Passing true searches inactive children too, so data on a disabled child is
                // still found.
                Data = GetComponentInChildren<MapGridInfoData>(true);
            }

            _tu = GetComponentInParent<TroopUnit>();
            if (null != _tu)
            {
                _tu.OnUnitDeath += OnUnitDeath;
            }
        }

        void OnUnitDeath(Vector3 velocity)
        {
            if(null == Data)
            {
                return;
            }

            MapGridInfoBase mgib = Data.CreateMapGridInfo();
            // The cell comes from the data object's own position, which can differ from this
            // component's position.
            var gridPos = GameUtility.Position2GridIndex(Data.transform.position);
            Singleton<MapGridMgr>.shared.AddAdditionalGridInfoV2(gridPos, mgib, true);
        }

        protected void OnEnable()
        {
        }

        protected void Start()
        {
        }

        protected void OnDisable()
        {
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
