/*
 * Holds the scene references the brush controller builds from: the editor, plus the prefabs and
 * containers for brushes and both filter rows. Awake passes the view to
 * MVCConnector.InstantiateMVC, and the controller reads these through its _view member.
 */
using System;
using Mivador.UI;
using UnityEngine;
using UnityEngine.UI;

namespace Mivador.UI
{
    /// <summary>
    /// Pairs a tab button with the brush type mask it stands for.
    /// </summary>
    [System.Serializable]
    public class UI_MapEditBrushTabItem
    {
        public Button BtnTab;
        public EnumMapEditBrushType TabBrushType;
    }

    public class UI_MapEditBrushView : MonoBehaviour
    {
        public TestTiledMapEdit Editor;
        public GameObject PrefabItem;
        public GameObject Container;

        public GameObject PrefabBrushFilter1;
        public GameObject ContainerFilter1;
        
        public GameObject PrefabBrushFilter2;
        public GameObject ContainerFilter2;

        public ScrollRect ScrollContainer;

        private void Awake()
        {
            MVCConnector.InstantiateMVC(this);
        }
    }
}
