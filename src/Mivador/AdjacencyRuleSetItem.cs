/*
 * Serializable record of a named rule set: lists of rule, addition-set and hidden-group names, an
 * extra material name, and a thumbnail sprite.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.AddressableAssets;

namespace Mivador
{
    [Serializable]
    public class AdjacencyRuleSetItem
    {
        public string RuleSetName;
        public List<string> ListAdjacencyRules;
        public List<string> ListAdditionSets;
        public List<string> ListHiddenGroup;
        public string AdditionalTileMaterial;
        public Sprite SprThumbnail;
    }
}
