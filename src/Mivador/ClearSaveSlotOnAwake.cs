/*
 * Empties the current save slot, then clears the reference so a later read builds a fresh one.
 */
using UnityEngine;

namespace Mivador
{
    public class ClearSaveSlotOnAwake : MonoBehaviour
    {
        private void Awake()
        {
            GameSaveMgr.shared.CurrentGameSaveSlot?.Clear();
            GameSaveMgr.shared.CurrentGameSaveSlot = null;
        }
        
    }
}
