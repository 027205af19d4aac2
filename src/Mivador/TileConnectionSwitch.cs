/*
 * Shows those variant objects of a tile that match what is attached around it. Neighbours register
 * into six slots: 0 to 3 for the horizontal sides in the tile's own frame, 4 for bottom and 5 for
 * top. Each slot's AttachKey picks the active edge objects, and a slot together with the next one
 * picks corner objects. Variants come from the serialized ListConnection and ListCorner lists and
 * from child edge and corner items grouped by direction id in Awake. Attachments are applied on
 * the next FixedUpdate, while removals apply at once.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Mivador
{
    public class TileConnectionSwitch : MonoBehaviour
    {
        public Transform Detector;
        /// <summary>
        /// Six slots indexed by direction; an entry is null when nothing is attached there.
        /// </summary>
        List<TileAttachAdjacency> ListAttach = new List<TileAttachAdjacency>(6);
        public List<ListConnectionWarpper> ListConnection = new List<ListConnectionWarpper>(6);
        public Dictionary<int, List<TileConnectionEdgeItem>> DictEdgeItem = new Dictionary<int, List<TileConnectionEdgeItem>>();
        public List<ListCornerWarpper> ListCorner = new List<ListCornerWarpper>(4);
        public Dictionary<int, List<TileConnectionCornerItem>> DictCornerItem = new Dictionary<int, List<TileConnectionCornerItem>>();
        bool UpdateConnection;
        int EnableFlag;
        [System.Serializable]
        public class ConnectionItem
        {
            public string Key;
            public GameObject GO;
        }
        [System.Serializable]
        public class CornerItem {
            public string KeyL;
            public bool EmptyL;
            public string KeyR;
            public bool EmptyR;
            public GameObject GO;
        }
        [System.Serializable]
        public class ListConnectionWarpper
        {
            public List<ConnectionItem> Item;
        }
        [System.Serializable]
        public class ListCornerWarpper
        {
            public List<CornerItem> Item;
        }
        private void Awake()
        {
            if (Detector == null)
            {
                Detector = transform;
            }
            foreach (var item in GetComponentsInChildren<TileConnectionEdgeItem>())
            {
                if (!DictEdgeItem.ContainsKey(item.EdgeDirecionID))
                {
                    DictEdgeItem.Add(item.EdgeDirecionID, new List<TileConnectionEdgeItem>());
                }
                DictEdgeItem[item.EdgeDirecionID].Add(item);
            }
            foreach (var item in GetComponentsInChildren<TileConnectionCornerItem>())
            {
                if (!DictCornerItem.ContainsKey(item.CornerDirecionID))
                {
                    DictCornerItem.Add(item.CornerDirecionID, new List<TileConnectionCornerItem>());
                }
                DictCornerItem[item.CornerDirecionID].Add(item);
            }
        }
        /// <summary>
        /// CollectAttach runs on the second FixedUpdate after enabling, not immediately.
        /// </summary>
        private void OnEnable()
        {
            EnableFlag = 2;
        }
        /// <summary>
        /// Makes every attach component overlapping the Detector box register now, and clears its
        /// pending flag so it does not attach again in its own LateUpdate.
        /// </summary>
        public void CollectAttach()
        {
            var colliders = Physics.OverlapBox(Detector.transform.position, Vector3.one * 0.5f, Quaternion.identity, LayerMask.GetMask(LayerMask.LayerToName(Detector.gameObject.layer)), QueryTriggerInteraction.Collide);
            foreach (var collider in colliders)
            {
                TileAttachAdjacency obj = collider.GetComponentInParent<TileAttachAdjacency>();
                if (obj != null)
                {
                    obj.EnableFlag = false;
                    obj.TryAddAttach();
                }
            }
        }
        public bool OnSetAttach(TileAttachAdjacency attach)
        {
            if (attach == null)
            {
                return false;
            }
            if (ListAttach == null)
            {
                ListAttach = new List<TileAttachAdjacency>(6);
            }
            // Pads to six entries so any slot index can be assigned even when the list is shorter.
            while (ListAttach.Count < 6)
            {
                ListAttach.Add(null);
            }
            int index = 0;
            switch (attach.AttachDirection)
            {
                case TileAttachAdjacency.EnumAttachDirection.Horizontal:
                    // The offset, passed through x0z and normalized, is compared with world
                    // forward, right, back and left, and the largest dot product picks the side.
                    Vector3 localDir = (attach.transform.position - transform.position).x0z().normalized;
                    float[] dotLst = new float[4]
                    {
                        Vector3.Dot(localDir,Vector3.forward),
                        Vector3.Dot(localDir,Vector3.right),
                        Vector3.Dot(localDir,Vector3.forward) * -1,
                        Vector3.Dot(localDir,Vector3.right) * -1,
                    };
                    float max = -1;
                    for (int i = 0; i < 4; i++)
                    {
                        if (dotLst[i] > max)
                        {
                            max = dotLst[i];
                            index = i;
                        }
                    }
                    // Converts the world side to the tile's own side by subtracting its yaw in
                    // quarter turns, with the +4 and second modulo undoing C#'s negative
                    // remainders. A neighbour to world right (1) of a tile turned 90 degrees gives
                    // rot 1 and slot 0; world forward (0) with rot 1 gives ((-1 % 4) + 4) % 4 = 3.
                    int rot = Mathf.RoundToInt(transform.eulerAngles.y / 90);
                    index = ((index - rot) % 4 + 4) % 4;
                    break;
                case TileAttachAdjacency.EnumAttachDirection.Top:
                    index = 5;
                    break;
                case TileAttachAdjacency.EnumAttachDirection.Bottom:
                    index = 4;
                    break;
            }
            // A later attach in the same slot replaces the earlier one; visuals refresh on the
            // next FixedUpdate.
            ListAttach[index] = attach;
            UpdateConnection = true;
            return true;
        }
        public void OnRemoveAttach(TileAttachAdjacency attach)
        {
            if (attach == null)
            {
                return;
            }
            if (ListAttach == null)
            {
                return;
            }
            int index = ListAttach.FindIndex((i) => { return i == attach; });
            if (index >= 0)
            {
                ListAttach[index] = null;
            }
            // Removal refreshes at once rather than waiting for FixedUpdate, and it refreshes even
            // when the piece was not in any slot.
            OnUpdateConnection();
        }
        void FixedUpdate()
        {
            if (EnableFlag > 0)
            {
                EnableFlag--;
                if (EnableFlag == 0)
                {
                    CollectAttach();
                }
            }
            if (UpdateConnection)
            {
                UpdateConnection = false;
                OnUpdateConnection();
            }
        }
        public void OnUpdateConnection()
        {
            if (ListAttach == null)
            {
                ListAttach = new List<TileAttachAdjacency>(6);
            }
            while (ListAttach.Count < 6)
            {
                ListAttach.Add(null);
            }
            // Without ListConnection nothing is refreshed, child edge and corner items included.
            if (ListConnection == null) { return; }
            // Slot i gives the left key and slot (i + 1) % 4 the right key, so corner 3 pairs
            // slots 3 and 0, and for slots 4 and 5 the right key comes from slots 1 and 2. An
            // empty slot gives an empty key.
            for (int i = 0; i < 6; i++)
            {
                var Item1 = ListAttach[i];
                var Item2 = ListAttach[(i + 1) % 4];

                string keyl = "";
                string keyr = "";
                if (Item1 != null) { keyl = Item1.AttachKey; }
                if (Item2 != null) { keyr = Item2.AttachKey; }
                if (i < ListConnection.Count)
                {
                    ListConnectionWarpper item = ListConnection[i];
                    OnUpdateConnection(item.Item, keyl);
                }
                if (DictEdgeItem.TryGetValue(i, out var edgeItem))
                {
                    foreach (var _item in edgeItem)
                    {
                        OnUpdateConnection(_item.Item, keyl);
                    }
                }
                if (i < ListCorner.Count)
                {
                    ListCornerWarpper item = ListCorner[i];
                    OnUpdateCorner(item.Item, keyl, keyr);
                }
                if (DictCornerItem.TryGetValue(i, out var cornerItem))
                {
                    foreach (var _item in cornerItem)
                    {
                        OnUpdateCorner(_item.Item, keyl, keyr);
                    }
                }
            }
        }

        /// <summary>
        /// Everything is switched off before matches are switched on, so a GameObject listed under
        /// several keys ends active if any of its entries matches; an empty key activates the
        /// entries whose Key is empty.
        /// </summary>
        public void OnUpdateConnection(List<ConnectionItem> connection, string key)
        {
            if (connection == null) { return; }
            foreach (var item in connection)
            {
                if (item.GO != null)
                {
                    item.GO.SetActive(false);
                }
            }
            foreach (var item in connection)
            {
                if (item.GO != null && key == item.Key)
                {
                    item.GO.SetActive(true);
                }
            }
        }
        public void OnUpdateCorner(List<CornerItem> corner, string keyL, string keyR)
        {
            if (corner == null) { return; }
            foreach (var item in corner)
            {
                if (item.GO != null)
                {
                    // A side matches when its key is empty and the item allows empty on that side,
                    // or when the key is non-empty and a substring of the item's key, so KeyL
                    // "GrassStone" accepts both "Grass" and "Stone"; both sides have to match for
                    // the object to show.
                    if ((keyL == "" && item.EmptyL || (item.KeyL.Contains(keyL) && keyL != "")) &&
                    (keyR == "" && item.EmptyR || (item.KeyR.Contains(keyR) && keyR != "")))
                    { item.GO.SetActive(true); }
                    else
                    {
                        item.GO.SetActive(false);
                    }
                }
            }
        }
    }
}
