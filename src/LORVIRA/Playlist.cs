/*
 * A Unity asset holding a loop mode and background-music names, with a static order-sensitive
 * comparison of string sequences.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace LORVIRA
{
    public class Playlist : ScriptableObject
    {
        [SerializeField]
        LoopMode mode;
        
        [SerializeField]
        string[] bgms;

        /// <summary>
        /// True only if the counts match and each element of a equals the one at the same index in
        /// b; two empty sequences match.
        /// </summary>
        public static bool Compare(IEnumerable<string> a, IEnumerable<string> b)
        {
            if (a.Count() != b.Count())
            {
                return false;
            }

            for (int i = 0; i < a.Count(); ++i)
            {
                var ea = a.ElementAt(i);
                var eb = b.ElementAt(i);
                if (!ea.Equals(eb))
                {
                    return false;
                }
            }

            return true;
        }
    }
}
