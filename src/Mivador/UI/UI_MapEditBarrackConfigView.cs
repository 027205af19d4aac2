/*
 * Holds the scene references for the barrack config panel: the row prefab, the map editor, and the
 * add and rotate buttons. The controller reads them through its _view field once OnMVCReady runs.
 */
using System.Collections.Generic;
using System.Net.NetworkInformation;
using UnityEngine;
using UnityEngine.UI;

namespace Mivador.UI
{
    public class UI_MapEditBarrackConfigView : MonoBehaviour
    {
        public List<UI_MapEditBarrackConfigItem> ListItems;
        public TestTiledMapEdit MapEditor;
        public GameObject PrefabConfigItem;
        public GameObject GOButtonRotateContainer;
        public Button ButtonNewParam;
        public Button ButtonRotateBarrackClockwise;
        public Button ButtonRotateBarrackCounterClockwise;

        private void Awake()
        {
            // register this view with the MVC framework
            MVCConnector.InstantiateMVC(this, null, null);
        }

    }
}
