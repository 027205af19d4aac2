/*
 * Debug key bindings for switching test maps, where each MapLoadData entry pairs a key with save
 * data and an optional extra prefab. On that key the level is reset and the entry's save data is
 * set in CrossSceneEnvironmentVariables before LoadData is called. The extra prefab is then
 * spawned under this object, replacing any object left by an earlier switch. Ctrl+R sends a
 * message to switch to the main menu.
 */
using UnityEngine;
using System.Collections.Generic;
using Mivador;
using Mivador.UI;

namespace LORVIRA.Temporary
{
    public class Temp_MapDataLoader : MonoBehaviour
    {
        [System.Serializable]
        public struct MapLoadData
        {
            public KeyCode SwitchKey;
            public TestMapSaveData MapSaveData;
            public GameObject AdditionalPrefab;
        }

        public List<MapLoadData> MapLoadList = new List<MapLoadData>();
        public UI_MapEditFileSaveLoad MapLoader;
        public MapEditLevelLoader MapEditLoader;
        protected GameObject spawn_additional_object;

        void Update()
        {
            if (MapLoadList == null)
            {
                return;
            }

            if (Input.GetKey(KeyCode.LeftControl) && Input.GetKeyDown(KeyCode.R))
            {
                Share<MessageCenter>.shared.SendMessage("WM.SCENE.SWITCH.MAINMENU", null, null);
            }

            foreach (var item in MapLoadList)
            {
                if (Input.GetKeyDown(item.SwitchKey))
                {
                    // Only one extra object is kept, and the previous one is destroyed before the
                    // new map loads.
                    if (spawn_additional_object != null)
                    {
                        Destroy(spawn_additional_object);
                        spawn_additional_object = null;
                    }
                    MapEditLoader.ResetLevel();
                    CrossSceneEnvironmentVariables.Current.MapEditSaveData = item.MapSaveData;
                    MapLoader.LoadData();

                    if (item.AdditionalPrefab != null)
                    {
                        spawn_additional_object = Instantiate(item.AdditionalPrefab, transform);
                    }
                }
            }
        }
    }
}
