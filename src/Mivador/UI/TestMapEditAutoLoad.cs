/*
 * On start, passes CustomData to the linked save/load panel and has it load; nothing happens when
 * no panel is set.
 */
using Mivador.UI;
using UnityEngine;
using UnityEngine.UI;

namespace Mivador.UI {
    public class TestMapEditAutoLoad : MonoBehaviour {

        public TestMapSaveData CustomData;

        public UI_MapEditFileSaveLoad SL;

        void Start() {
            if (SL != null) {
                SL.CustomData = CustomData;
            }
            SL?.LoadData();
        }

        void Update() {

        }
    }
}
