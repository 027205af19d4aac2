/*
 * Singleton that keeps save data as UTF-8 JSON bytes in a replaceable IPrefs backend, under keys
 * that include the game mode. Each mode has one index record listing slot information, plus one
 * record per slot keyed by slot index. Load reads a slot and attaches its entry from that mode's
 * index; loading the index pads it with empty entries and renumbers every entry by position. Save
 * writes the slot, updates its index entry with a timestamp and rewrites the index. Read or parse
 * failures are swallowed and produce new empty objects.
 */
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;


namespace Mivador
{
    public class GameSaveMgr : Singleton<GameSaveMgr>
    {
        public static int MAX_SKILL_LEVEL = 3;

        public static int MAX_SIEGEMACHINE_COUNT = 3;


        public enum GameMode
        {
            Campaign,
            Mercenary,
            Sandbox,
            Multiplayer,
            Campaign_Random,
        }

        public GameMode CurrentGameMode = GameMode.Campaign;

        public GameSaveSlotAll SaveSlots = new GameSaveSlotAll();

        [NonSerialized]
        private GameSaveSlot _currentGameSaveSlot;

        public GameSaveSlot CurrentGameSaveSlot {
            get {
                // Reading with no slot set creates one through GameSaveSlot.CreateNewSlot, so
                // assigning null makes the next read start a new slot.
                if(_currentGameSaveSlot == null)
                {
                    _currentGameSaveSlot = GameSaveSlot.CreateNewSlot();
                }

                return _currentGameSaveSlot;
            } 
            set {
                _currentGameSaveSlot = value;
            } 
        }

        private LORVIRA.IPrefs storage = new LORVIRA.UnityPlayerPrefs();

        public HashSet<string> SetKeyRegistered = new HashSet<string>();


        private GameSaveMgr() { }


        public GameSaveSlot Load(int slotIndex) {
            return Load(CurrentGameMode, slotIndex);
        }

        public GameSaveSlot Load(GameMode gameMode, int slotIndex) {

            GameSaveSlot res = null;
            try
            {
                // For Campaign and slot 2 the key is "SWS_Campaign_SaveSlots_2".
                var key = $"SWS_{gameMode}_SaveSlots_{slotIndex}";
                var str = Encoding.UTF8.GetString(storage.Load(key));

                res = JsonUtility.FromJson<GameSaveSlot>(str);
            }
            catch { }

            // A missing record or a parse error leaves res null, which gives a fresh empty slot.
            if (res == null)
            {
                res = new GameSaveSlot();
            }

            // Slot info comes from the index list of the loaded gameMode.
            if (gameMode == CurrentGameMode)
            {
                res.SlotInfo = SlotInformation(slotIndex);
            }
            else
            {
                // LoadAllSlotsInformation replaces SaveSlots, so the current mode's index is held
                // here and restored afterwards. Clearing it first makes a failed read of the other
                // mode fall back to a new empty index instead of keeping this one.
                var heldSlots = SaveSlots;
                SaveSlots = null;
                var modeSlots = LoadAllSlotsInformation(gameMode);
                // Null for an index past the padded list; with the default padding of 10, indices
                // 0 to 9 get an entry.
                res.SlotInfo = modeSlots.Count > slotIndex ? modeSlots[slotIndex] : null;
                SaveSlots = heldSlots;
            }
            res.ValidateData();
            return res;
        }

        public GameSaveSlotInformation SlotInformation(int slotIndex)
        {
            GameSaveSlotInformation res = null;
            if(SaveSlots == null ||  SaveSlots.AllSlots == null || SaveSlots.AllSlots.Count == 0)
            {
                LoadAllSlotsInformation(10);
            }

            if (SaveSlots != null && SaveSlots.AllSlots != null && SaveSlots.AllSlots.Count > slotIndex)
            {
                res = SaveSlots.AllSlots[slotIndex];
            }

            return res;
        }


        public List<GameSaveSlotInformation> LoadAllSlotsInformation(int fillListWithEmptySlotIfInsufficient = 10)
        {
            return LoadAllSlotsInformation(CurrentGameMode, fillListWithEmptySlotIfInsufficient);
        }

        public List<GameSaveSlotInformation> LoadAllSlotsInformation(GameMode gameMode, int fillListWithEmptySlotIfInsufficient = 10)
        {
            try
            {
                var key = $"SWS_{gameMode}_ALLSLOTS";
                var str = Encoding.UTF8.GetString(storage.Load(key));
                // If reading or parsing throws, SaveSlots keeps its previous value and is replaced
                // only when it is null.
                SaveSlots = JsonUtility.FromJson<GameSaveSlotAll>(str);
            }
            catch { }
            if (SaveSlots == null)
            {
                SaveSlots = new GameSaveSlotAll();
            }

            if (fillListWithEmptySlotIfInsufficient > 0)
            {
                while (SaveSlots.AllSlots.Count < fillListWithEmptySlotIfInsufficient)
                {
                    SaveSlots.AllSlots.Add(new GameSaveSlotInformation());
                }
            }

            int index = 0;
            // After loading, SlotIndex equals the list position, whatever value was stored.
            SaveSlots.AllSlots.ForEach(e => e.SlotIndex = index++);

            return SaveSlots.AllSlots;
        }

        public void ClearAll()
        {

            // Deletes the index and the records of the slots it lists, then reloads the index with
            // default padding.
            Storage.DeleteKey($"SWS_{CurrentGameMode}_ALLSLOTS");
            foreach (var item in SaveSlots.AllSlots)
            {
                Storage.DeleteKey($"SWS_{CurrentGameMode}_SaveSlots_{item.SlotIndex}");
            }

            SaveSlots = null;
            LoadAllSlotsInformation();
        }

        public void SaveAllSlotsInformation()
        {
            var key = $"SWS_{CurrentGameMode}_ALLSLOTS";
            var str = JsonUtility.ToJson(SaveSlots, true);
            var bytes = Encoding.UTF8.GetBytes(str);

            storage.Save(key, bytes);
        }

        public void Save(GameSaveSlotInformation info, GameSaveSlot data)
        {
            var key = $"SWS_{CurrentGameMode}_SaveSlots_{info.SlotIndex}";
            var str = JsonUtility.ToJson(data, true);
            var bytes = Encoding.UTF8.GetBytes(str);

            storage.Save(key, bytes);


            GameSaveSlotInformation item = null;
            // Updates the index entry at the slot's position, or appends a new one when that
            // position is past the end of the list.
            if (info.SlotIndex < SaveSlots.AllSlots.Count)
            {
                item = SaveSlots.AllSlots[info.SlotIndex];
            }

            if (item == null)
            {
                item = new GameSaveSlotInformation();
                SaveSlots.AllSlots.Add(item);
            }
            item.SlotIndex = info.SlotIndex;
            item.Name = info.Name;
            // The "s" format gives a sortable local-time text.
            item.DateTime = System.DateTime.Now.ToString("s");
            item.Description = info.Description;
            SaveAllSlotsInformation();
        }

        /// <summary>
        /// Returns true only when the key was not yet registered.
        /// </summary>
        public bool RegisterKey(string key)
        {
            if (SetKeyRegistered == null)
            {
                SetKeyRegistered = new HashSet<string>();
            }

            if (SetKeyRegistered.Contains(key)) return false;
            SetKeyRegistered.Add(key);
            return true;
        }

        /// <summary>
        /// Returns true only when the key was registered and has now been removed.
        /// </summary>
        public bool UnRegisterKey(string key)
        {
            if (SetKeyRegistered == null) return false;
            if (!SetKeyRegistered.Contains(key)) return false;
            SetKeyRegistered.Remove(key);
            return true;
        }

        public LORVIRA.IPrefs Storage { get { return storage; } }

        /// <summary>
        /// Later loads and saves go through the new backend; SaveSlots is not reloaded.
        /// </summary>
        public void SetStorage(LORVIRA.IPrefs backend)
        {
            storage = backend;
        }
    }
}
