/*
 * Picks which of four visual variants a stacked tile shows, based on whether its top and bottom
 * neighbours count as the same kind of tile. AutoSetTile compares each neighbour ID either by
 * exact match with this tile's ID or against a keyword list. It combines the two results into a
 * two-bit mask and calls one of the Set methods. Each Set method deactivates the other three
 * variants, activates its own, and records it in ActiveGO; unassigned variant objects are skipped.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Mivador
{
    public class WFCAdaptiveTile : MonoBehaviour
    {
        public enum EnumMatchType
        {
            Same,
            KeyWord,
        }

        /// <summary>
        /// Each keyword is lower-cased before the substring check, but the neighbour ID is used as
        /// given. So a keyword "Wall" matches an ID containing "wall", not one containing only
        /// "Wall".
        /// </summary>
        public List<string> ListKeyWordTop = new List<string>();
        public List<string> ListKeyWordBottom = new List<string>();

        /// <summary>
        /// Overwritten by every Set method with the variant now shown. It becomes null when that
        /// variant is unassigned.
        /// </summary>
        public GameObject ActiveGO;
        public GameObject GOTop;
        public GameObject GOMiddle;
        public GameObject GOBottom;
        public GameObject GOSingle;

        public EnumMatchType MatchTypeTop;
        public EnumMatchType MatchTypeBottom;

        public void AutoSetTile(string thisID, string topTileID, string bottomTileID)
        {
            var masks = 0;
            bool IsSameTop = false;
            bool IsSameBottom = false;
            // A null or empty neighbour ID never counts as a match, so the end of a stack is
            // treated like a different tile.
            if (!string.IsNullOrEmpty(topTileID))
            {
                switch (MatchTypeTop)
                {
                    case EnumMatchType.Same:
                        {
                            if (topTileID == thisID)
                            {
                                IsSameTop = true;
                            }
                        }
                        break;
                    case EnumMatchType.KeyWord:
                        {
                            foreach (var item in ListKeyWordTop)
                            {
                                // Substring check: the keyword "rock" matches both "rock_02" and
                                // "bigrock".
                                if (topTileID.Contains(item.ToLower()))
                                {
                                    IsSameTop = true;
                                    break;
                                }
                            }
                        }
                        break;
                    default:
                        break;
                }
            }

            if (!string.IsNullOrEmpty(bottomTileID))
            {
                switch (MatchTypeBottom)
                {
                    case EnumMatchType.Same:
                        {
                            if (bottomTileID == thisID)
                            {
                                IsSameBottom = true;
                            }
                        }
                        break;
                    case EnumMatchType.KeyWord:
                        {
                            foreach (var item in ListKeyWordBottom)
                            {
                                if (bottomTileID.Contains(item.ToLower()))
                                {
                                    IsSameBottom = true;
                                    break;
                                }
                            }
                        }
                        break;
                    default:
                        break;
                }
            }

            // A top match adds 2 and a bottom match adds 1, giving a value from 0 to 3. For
            // example, a tile with a match above only gets 2.
            if (IsSameTop)
            {
                masks += 2;
            }
            if (IsSameBottom)
            {
                masks += 1;
            }

            // The mask gives the tile's place in a stack. 0 means it stands alone; 1 (a match
            // below only) makes it the top; 2 (a match above only) makes it the bottom; 3 makes it
            // the middle.
            switch (masks)
            {
                case 0:
                    {
                        SetSingleTile();
                    }
                    break;
                case 1:
                    {
                        SetTopTile();
                    }
                    break;
                case 2:
                    {
                        SetBottomTile();
                    }
                    break;
                case 3:
                    {
                        SetMiddleTile();
                    }
                    break;
                default:
                    break;
            }
        }

        public void SetMiddleTile()
        {

            if (GOTop != null)
            {
                GOTop.SetActive(false);
            }

            if (GOBottom != null)
            {
                GOBottom.SetActive(false);
            }

            if (GOSingle != null)
            {
                GOSingle.SetActive(false);
            }

            if (GOMiddle != null)
            {
                GOMiddle.SetActive(true);
            }

            ActiveGO = GOMiddle;
        }

        public void SetTopTile()
        {
            if (GOMiddle != null)
            {
                GOMiddle.SetActive(false);
            }

            if (GOBottom != null)
            {
                GOBottom.SetActive(false);
            }

            if (GOSingle != null)
            {
                GOSingle.SetActive(false);
            }

            if (GOTop != null)
            {
                GOTop.SetActive(true);
            }

            ActiveGO = GOTop;

        }

        public void SetBottomTile()
        {
            if (GOTop != null)
            {
                GOTop.SetActive(false);
            }

            if (GOMiddle != null)
            {
                GOMiddle.SetActive(false);
            }

            if (GOSingle != null)
            {
                GOSingle.SetActive(false);
            }

            if (GOBottom != null)
            {
                GOBottom.SetActive(true);
            }
            ActiveGO = GOBottom;

        }

        /// <summary>
        /// Used when neither neighbour matches, which includes the case where both IDs are empty.
        /// </summary>
        public void SetSingleTile()
        {
            if (GOTop != null)
            {
                GOTop.SetActive(false);
            }

            if (GOMiddle != null)
            {
                GOMiddle.SetActive(false);
            }

            if (GOBottom != null)
            {
                GOBottom.SetActive(false);
            }
            if (GOSingle != null)
            {
                GOSingle.SetActive(true);
            }

            ActiveGO = GOSingle;
        }
    }
}
