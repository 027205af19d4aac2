/*
 * Turns the entries of ListTargets on or off by index. One overload keeps only a single index
 * active, and the other keeps every index found in the given list. Null entries are skipped, and a
 * null list does nothing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Mivador
{
    public class GameObjectReplacementItem : MonoBehaviour
    {
        public List<GameObject> ListTargets;

        /// <summary>
        /// A target outside the list, such as -1, matches no index and so deactivates every entry.
        /// </summary>
        public void SetReplacement(int target)
        {
            if (ListTargets == null) return;

            for (int i = 0; i < ListTargets.Count; i++)
            {
                if (ListTargets[i]!=null)
                    ListTargets[i].SetActive(i == target);
            }
        }

        public void SetReplacement(IList<int> target)
        {
            if (target == null) return;
            if (ListTargets == null) return;

            for (int i = 0; i < ListTargets.Count; i++)
            {
                if (ListTargets[i] != null)
                    ListTargets[i].SetActive(target.Contains(i));
            }
        }
    }
}
