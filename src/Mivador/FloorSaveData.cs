/*
 * Holds one floor's size and its list of tile records. Duplicate builds a new list holding a
 * Duplicate of each tile, so edits to the copy's tiles leave the source floor untouched.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Newtonsoft.Json;

namespace Mivador
{
    [System.Serializable]
    public class FloorSaveData
    {
        public Vector3Int FloorSize;

        #region 地下城地图复制粘贴可以落地的数据存储单位,结构可能还会有所调整,如果可能的话
        public List<TileSaveData> data = new List<TileSaveData>();

        //copying from old data
        public FloorSaveData Duplicate()
        {
            FloorSaveData ret = new FloorSaveData();
            ret.FloorSize = FloorSize;
            ret.data = new List<TileSaveData>();
            foreach (TileSaveData d in data)
            {
                ret.data.Add(d.Duplicate());
            }
            return ret;
        }

        #endregion
    }
}
