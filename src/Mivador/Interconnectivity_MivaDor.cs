/*
 * Holds what a generated map passes on: WFCGeneratedMapInfo gathers barracks, towers, triggers,
 * gates and blocks, plus one enemy-base object. The item classes describe each entry. Gates and
 * barracks store a grid cell and expose it as a world Position through GameUtility. Each item
 * class leaves its scene GameObject out of serialization and uses Duplicate to build a fresh
 * entry. Blocks refer to gates, triggers and barracks only by integer index.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Mivador
{
    public class WFCGeneratedMapInfo
    {
        public List<ItemBarrackInfo> ListBarracksInfo;
        public List<GameObject> ListGOTowers;
        public GameObject GOEnemyBase;
        public List<ItemTriggerInfo> ListTriggers;
        public List<ItemGateInfo> ListGateInfo; 
        public List<ItemBlockInfo> ListBlockInfo;

        public WFCGeneratedMapInfo()
        {
            // Every list is non-null once the constructor returns, while GOEnemyBase stays null
            // until something assigns it.
            Init();
        }

        /// <summary>
        /// Puts a new empty list in each list field, so calling it again resets the map info.
        /// GOEnemyBase keeps its value, and code still holding the old lists keeps their contents.
        /// </summary>
        public void Init()
        {
            ListBarracksInfo = new List<ItemBarrackInfo>();
            ListGOTowers = new List<GameObject>();
            ListTriggers = new List<ItemTriggerInfo>();
            ListGateInfo = new List<ItemGateInfo>();
            ListBlockInfo = new List<ItemBlockInfo>();
        }

        /// <summary>
        /// Because this is a struct, a copy shares the same Barracks list. A default value has
        /// Barracks set to null.
        /// </summary>
        public struct ItemBlockInfo
        {
            public int Index;
            public int DefendingGateIdx;
            public int TriggerIdx;
            public List<int> Barracks;

            /// <summary>
            /// The second argument is the trigger index and the third is the defending gate index.
            /// </summary>
            public ItemBlockInfo(int id, int Tid, int Gid)
            {
                Index = id;
                DefendingGateIdx = Gid;
                TriggerIdx = Tid;
                Barracks = new List<int>();
            }
        }
    }
    
    
    [System.Serializable]
    public class ItemTriggerInfo 
    {
        /// <summary>
        /// The object is not serialized, so a deserialized entry has go set to null.
        /// </summary>
        [System.NonSerialized]
        public GameObject go;
        public string GroupID;
        public int DifficultyLevel;
        public int BlockIndex;
        public Vector3 Position;
        public Vector3 Size;
        
        public ItemTriggerInfo(GameObject g, string gid, int dl, int bi, Vector3 Center, Vector3 s )
        {
            go = g;
            GroupID = gid;
            DifficultyLevel = dl;
            BlockIndex = bi;
            Position = Center;
            Size = s;
        }

        public ItemTriggerInfo Duplicate()
        {
            return new ItemTriggerInfo(go, GroupID, DifficultyLevel, BlockIndex, Position, Size);
        }
    }

    [System.Serializable]
    public class ItemGateInfo
    {
        [System.NonSerialized]
        public GameObject go;
        public string GroupID;
        public int BlockID;
        public int Direction;
        public Vector3Int GridPos;
        /// <summary>
        /// GridPos is stored one cell above the position it describes: the setter adds
        /// Vector3Int.up after converting, and the getter subtracts it before converting back.
        /// Reading after a write therefore gives the position computed from the grid cell, not the
        /// exact value written.
        /// </summary>
        public Vector3 Position
        {
            get { return  GameUtility.GridIndex2PositionV3(GridPos - Vector3Int.up); }
            set { GridPos = GameUtility.Position2GridIndexV3(value, false) + Vector3Int.up; }
        }
        
        public ItemGateInfo(GameObject g, string gid, int bid, int dir)
        {
            // Takes the object's local position minus GameUtility.GridSize._0y0() and lets the
            // Position setter store the cell.
            Position = g.transform.localPosition - GameUtility.GridSize._0y0();
            go = g;
            GroupID = gid;
            BlockID = bid;
            Direction = dir;
        }
        /// <summary>
        /// Makes the object-less form that Duplicate falls back to, with an empty GroupID and
        /// Direction 0.
        /// </summary>
        public ItemGateInfo(Vector3 emptyPos, int bid)
        {
            Position = emptyPos;
            BlockID = bid;
            go = null;
            GroupID = "";
            Direction = 0;
        }

        public ItemGateInfo Duplicate()
        {
            // Entries with no object or with Direction 0 are copied in the empty form, so GroupID
            // is lost. Otherwise Position is read again from the object's current local position
            // rather than from GridPos.
            if (go == null || Direction == 0 )
            {
                return new ItemGateInfo(Position, BlockID);
            }
            return new ItemGateInfo(go, GroupID, BlockID, Direction);
        }
    }
    
    [System.Serializable]
    public class ItemBarrackInfo
    {
        [System.NonSerialized]
        public GameObject go;
        public int ConfigID;
        public int BlockID;
        public int TypeID;
        public Vector3Int GridPos;
        public int Rotation;
        public List<BarrackUnitList.ItemUnitCount> ListUnitCounts;

        public List<WFCBuildingTroopParam> ListTroopParam;
        
        public Vector3 Position
        {
            get { return   GameUtility.GridIndex2PositionV3(GridPos - Vector3Int.up); }
            set { GridPos = GameUtility.Position2GridIndexV3(value, false) + Vector3Int.up; }
        }

        /// <summary>
        /// Searches the object and its children on every read, and returns null when go is null.
        /// </summary>
        public BarrackUnitList unitList
        {
            get
            {
                if (go == null)
                    return null;
                
                return go.GetComponentInChildren<BarrackUnitList>();
            }
        }
        
        /// <summary>
        /// Unlike the parameterless constructor, this one leaves ListUnitCounts null.
        /// </summary>
        public ItemBarrackInfo(GameObject g, int i, int barrackType, int rot = 0, int CID = 0)
        {
            go = g;
            ConfigID = CID;
            TypeID = barrackType;
            Position = g.transform.localPosition - GameUtility.GridSize._0y0();
            BlockID = i;
            ListUnitCounts = null;
            Rotation = rot;
            ListTroopParam = new List<WFCBuildingTroopParam>();
        }

        public ItemBarrackInfo()
        {
            ListUnitCounts = new List<BarrackUnitList.ItemUnitCount>();
            ListTroopParam = new List<WFCBuildingTroopParam>();
        }

        /// <summary>
        /// go and TypeID are not copied, and ListUnitCounts stays the empty list from the
        /// parameterless constructor.
        /// </summary>
        public ItemBarrackInfo Duplicate()
        {
            ItemBarrackInfo ret = new ItemBarrackInfo();
            ret.ConfigID = ConfigID;
            ret.BlockID = BlockID;
            ret.Position = Position;
            ret.Rotation = Rotation;
            foreach (var one in ListTroopParam)
            {
                 ret.ListTroopParam.Add(one.Duplicate());
            }
            
            return ret;
        }
    }
}
