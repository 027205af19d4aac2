/*
 * Shows a chess piece's action points as a grid of pips cloned from PrefabItem under Container.
 * UpdateMaxVal grows the pip pool to the maximum, hides the extra pips and lays out the rest.
 * UpdateAP then sets each pip to filled, highlighted or empty. UpdateAP reads ListItem up to
 * CurrentMaxAP, which only UpdateMaxVal sets, so UpdateMaxVal has to run first.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Mivador.Campaign
{
    public class MapChessAPIndicator : MonoBehaviour
    {
        public GameObject PrefabItem;
        public Transform Container;
        public List<MapChessApIndicatorItem> ListItem;
        public int ColumnCount;
        public Vector2 Interval;
        int CurrentMaxAP;
        int CurrentAP = int.MaxValue;
        private void Awake()
        {
            if(Container == null)
            {
                Container = transform;
            }
        }
        public void UpdateMaxVal(int val)
        {
            CurrentMaxAP = val;
            if(PrefabItem == null) { return; }
            // The pool only grows. Lowering the maximum later hides the surplus pips in the loop
            // below and keeps them for reuse.
            while(ListItem.Count < val)
            {
                GameObject go = Instantiate(PrefabItem);
                go.transform.SetParent(Container);
                MapChessApIndicatorItem item = go.GetComponent<MapChessApIndicatorItem>();
                ListItem.Add(item);
            }
            for (int i = 0; i < ListItem.Count; ++i)
            {
                MapChessApIndicatorItem item = ListItem[i];
                if(item == null) { continue; }
                item.gameObject.SetActive(i < val);
                if(i < val)
                {
                    item.transform.localPosition = GetPosByIndex(i);
                    // CurrentAP starts at int.MaxValue, so every pip shown here starts filled
                    // until UpdateAP runs.
                    item.SetStat(i < CurrentAP ? 1 : 0, true);
                }
            }
        }
        public void UpdateAP(int currentAP, bool valid = true, int hlVal = 0)
        {
            // Pips below spendAP are filled, pips from spendAP up to currentAP are highlighted,
            // and the rest are empty. For example, currentAP 5 and hlVal 2 give three filled pips,
            // two highlighted pips, then empty ones.
            int spendAP = currentAP - hlVal;
            for (int i = 0; i < CurrentMaxAP; ++i)
            {
                MapChessApIndicatorItem item = ListItem[i];
                if (item == null) { continue; }
                if(i < spendAP)
                {
                    item.SetStat(1, valid);
                }
                else if (i < currentAP)
                {
                    item.SetStat(2, valid);
                }
                else
                {
                    item.SetStat(0, valid);
                }
            }
        }
        public Vector3 GetPosByIndex(int idx)
        {
            // The grid fills row by row and grows left and down, so ColumnCount must be positive.
            // With ColumnCount 3, idx 4 gives x 1 and y 1, which is (-Interval.x, -Interval.y).
            int y = idx / ColumnCount;
            int x = idx % ColumnCount;
            return new Vector3(-(x * Interval.x), -(y * Interval.y), 0);
        }
    }
}
