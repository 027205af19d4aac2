/*
 * Computes the closure of a list of adjacency rule names using dependency assets loaded from
 * Resources. GetFullAdjacencyList adds a rule once every rule it depends on is already in the
 * result, repeating passes until one adds nothing, so chains of dependencies resolve over several
 * passes.
 */
using System.Collections.Generic;
using UnityEngine;
using System;

namespace Mivador
{
    [CreateAssetMenu(menuName = "Map Generation Properties/Dependency List")]
    public class WFCTileDependency : ScriptableObject
    {
        [Serializable]
        public class DependencyItem
        {
            public string AdjacencyRule;
            public List<string> DependedRule;
        }

        public List<DependencyItem> ListDependency;

        /// <summary>
        /// A null baseList gives an empty list, and no assets are loaded. Example: base {X}, A
        /// needs X, and B needs A; pass one gives {X, A}, pass two gives {X, A, B}, and a third
        /// pass finds nothing. Items with an empty DependedRule are added in the first pass, and
        /// items never satisfied stay out.
        /// </summary>
        public static List<string> GetFullAdjacencyList(IList<string> baseList)
        {
            List<string> res = baseList != null ? new List<string>(baseList) : new List<string>();
            if (baseList != null)
            {
                // All assets in the Tiles/DependencyList resource folder are merged into one pool.
                WFCTileDependency[] arr = Resources.LoadAll<WFCTileDependency>("Tiles/DependencyList");
                List<DependencyItem> temporaryList = new List<DependencyItem>();
                if (arr != null)
                {
                    foreach (var o in arr)
                    {
                        temporaryList.AddRange(o.ListDependency);
                    }
                }

                bool someSuccess = true;
                while (someSuccess)
                {
                    someSuccess = false;

                    List<DependencyItem> removeList = new List<DependencyItem>();
                    foreach (var o in temporaryList)
                    {
                        bool allDependencySucceed = true;

                        foreach (var rule in o.DependedRule)
                        {
                            if (!res.Contains(rule))
                            {
                                allDependencySucceed = false;
                                break;
                            }
                        }

                        if (allDependencySucceed)
                        {
                            removeList.Add(o);
                        }
                    }

                    // Removing only after the scan keeps the pool unchanged while it is
                    // enumerated.
                    foreach (var o in removeList)
                    {
                        someSuccess = true;

                        if (!res.Contains(o.AdjacencyRule))
                            res.Add(o.AdjacencyRule);

                        temporaryList.Remove(o);
                    }
                }
            }

            return res;
        }
    }
}
