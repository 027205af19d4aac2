/*
 * Caches the Animator, TroopUnitDropItemsAfterDeath and TroopUnitColor components found under this
 * object, so other code can read the lists instead of searching the hierarchy. The cache is
 * rebuilt by hand from the context menu.
 */
using Mivador.Unit;
using System.Collections.Generic;
using UnityEngine;

namespace Mivador
{
    public class TroopSpawnMarkHelper : MonoBehaviour
    {
        [ContextMenu("Refresh Cache for SpawnMark")]
        public void RefreshCacheForSpawnMark()
        {
            // The lists are cleared first, so refreshing again does not add duplicates.
            this.List_CachedAnimators.Clear();
            this.List_CachedDropItems.Clear();
            this.List_CachedTroopUnitColor.Clear();
            
            var animtList = gameObject.GetComponentsInChildren<Animator>();
            if (animtList != null && animtList.Length > 0)
            {
                this.List_CachedAnimators.AddRange(animtList);
            }
            // Drop-item components are collected from inactive children too, while animators and
            // colour components are taken only from active ones.
            var dropItemList = gameObject.GetComponentsInChildren<TroopUnitDropItemsAfterDeath>(true);
            if (dropItemList != null && dropItemList.Length > 0)
            {
                this.List_CachedDropItems.AddRange(dropItemList);
            }
            var colorList = gameObject.GetComponentsInChildren<TroopUnitColor>();
            if (colorList != null && colorList.Length > 0)
            {
                this.List_CachedTroopUnitColor.AddRange(colorList);
            }
        }
        // refresh cache
        public List<Animator> List_CachedAnimators = new List<Animator>();
        public List<TroopUnitDropItemsAfterDeath> List_CachedDropItems = new List<TroopUnitDropItemsAfterDeath>();
        public List<TroopUnitColor> List_CachedTroopUnitColor = new List<TroopUnitColor>();
    }
}
