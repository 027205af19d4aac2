/*
 * Lets one component drive several MapGridInfoData entries. Awake marks each as ControlByOthers.
 * Start refreshes the first entry's grid info, then creates a grid info object for each entry and
 * adds it to the map grid cell under that entry's position, skipping cells the grid manager does
 * not return.
 */
using System.Collections.Generic;
using UnityEngine;


namespace Mivador
{
    public class MultiMapGridInfoData : MonoBehaviour
    {
        public List<MapGridInfoData> ListData = new List<MapGridInfoData>();


        private void Awake()
        {
            if (ListData.Count > 0)
            {
                foreach (MapGridInfoData item in ListData)
                {
                    item.ControlByOthers = true;
                }
            }
        }

        private void Start()
        {
            if (ListData.Count == 0)
                return;
            MapGridInfoData data = ListData[0];
            data.UpdateGridInfo(data.ForceUpdate);
            for (int i = 0; i < ListData.Count; i++)
            {
                MapGridInfoData item = ListData[i];
                MapGridInfoBase mgi = item.CreateMapGridInfo();
                Vector2Int index = GameUtility.Position2GridIndex(item.transform.position);
                var gridinfo = Mivador.Unit.MapGridMgr.shared.GridInfo(index.x, index.y);
                if (gridinfo != null)
                    gridinfo.AddInfoToTheSameGrid(mgi);
            }
        }

    }
}
