/*
 * Builds one team's block on the match result screen. SpawnDataUnit instantiates a row prefab
 * under SpawnUnitContainer and copies a player's data into it. Each row is recorded twice: in a
 * list that sets the display order and in a dictionary keyed by GroupID for lookup. Call
 * SortDataUnit after all rows are spawned; it orders the list by GroupID and reorders the row
 * transforms to match. UpdateTeamID sets the ID and the label together.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

namespace Mivador.UI
{
    public class UI_MatchResultTeamDataContainer : MonoBehaviour
    {
        [Header("Component References")]
        public UI_MatchResultDataUnitContainer DataUnitContainerPrefab;
        public RectTransform SpawnUnitContainer;
        public Text TeamText;
        public int TeamID;

        [Header("Runtime Parameters")]
        public List<UI_MatchResultDataUnitContainer> ListDataUnitContainer = new List<UI_MatchResultDataUnitContainer>();
        public Dictionary<int, UI_MatchResultDataUnitContainer> DictDataUnitContainer = new Dictionary<int, UI_MatchResultDataUnitContainer>();

        /// <summary>
        /// The data is copied into the prefab instance's own Data object, so the caller's object
        /// can change later without affecting the row. A repeated GroupID replaces the dictionary
        /// entry but still adds a second list entry.
        /// </summary>
        public UI_MatchResultDataUnitContainer SpawnDataUnit(MatchResultData data)
        {
            var spawned_data_unit = Instantiate(DataUnitContainerPrefab, SpawnUnitContainer.transform);
            spawned_data_unit.Data.DeepClone(data);
            DictDataUnitContainer[data.GroupID] = spawned_data_unit;
            ListDataUnitContainer.Add(spawned_data_unit);
            return spawned_data_unit;
        }

        public void SortDataUnit()
        {
            // Rows with null Data go after every other row, and two null rows compare equal.
            // List.Sort is not stable, so rows with equal GroupIDs may swap places.
            ListDataUnitContainer.Sort((x, y) => {
                if (x.Data == null && y.Data == null)
                {
                    return 0;
                }
                else if (x.Data == null)
                {
                    return 1;
                }
                else if (y.Data == null)
                {
                    return -1;
                }
                else
                {
                    return x.Data.GroupID.CompareTo(y.Data.GroupID);
                }
            });
            int list_count = ListDataUnitContainer.Count;
            for (int i = 0; i < list_count; i++)
            {
                // The UI hierarchy lays out children in sibling order, so this makes the on-screen
                // order follow the sorted list.
                ListDataUnitContainer[i].transform.SetSiblingIndex(i);
            }
        }

        public void UpdateTeamID(int id)
        {
            TeamID = id;
            TeamText.text = $"Team {id}";
        }
    }
}
