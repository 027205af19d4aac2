/*
 * Drives a tree of main-menu panels in which one panel is shown at a time. Opening a child hides
 * this panel, shows the child, points the child back here and tells the controller which panel is
 * current; going back reverses this. Each open pushes the child index onto a shared cross-scene
 * list and each back pops the last entry, so the list traces the path from the root panel.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class UI_MainMenuTreeView : MonoBehaviour
{
    [Serializable]
    public class ItemChildView
    {
        public string Key;
        public UI_MainMenuTreeView View;
    }

    public List<ItemChildView> ListChildView;
    public UI_MainMenuTreeView ParentView;
    public UI_MainMenuController _Controller;

    [SerializeField]
    string MultiplayerSceneName;

    protected void Awake()
    {
        if (_Controller == null) {
            _Controller = GetComponentInParent<UI_MainMenuController>();
        }
    }

    private void Update()
    {
        // Holding left Ctrl, Shift, Alt and 1 together sets a static flag so server lists load
        // regardless of region; this code only ever sets it to true.
        if (Input.GetKey(KeyCode.LeftControl) &&
            Input.GetKey(KeyCode.LeftShift) &&
            Input.GetKey(KeyCode.LeftAlt) &&
            Input.GetKey(KeyCode.Alpha1))
        {
            Mivador.CustomPhotonServerInfo.LoadAllServerRegardlessRegion = true;
        }
    }

    public void OpenChildView(int i) {
        // An index past the end of the list is ignored.
        if (i < ListChildView.Count) {
            UI_MainMenuTreeView subView = ListChildView[i].View;
            // Recording the parent here is what lets BackToPreviousView return to this panel.
            subView.ParentView = this;
            subView.gameObject.SetActive(true);
            _Controller.SetCurView(subView);
            gameObject.SetActive(false);

            // The path is recorded only when a cross-scene variables object exists, and the list
            // is created on first use. For example, opening child 2 and then its child 0 leaves
            // [2, 0].
            if(Mivador.CrossSceneEnvironmentVariables.Current != null) {
                if(Mivador.CrossSceneEnvironmentVariables.Current.ListMainMenuPanelStat == null) {
                    Mivador.CrossSceneEnvironmentVariables.Current.ListMainMenuPanelStat = new List<int>();
                }
                Mivador.CrossSceneEnvironmentVariables.Current.ListMainMenuPanelStat.Add(i);
            }
        }
    }

    public void Multiplayer()
    {
        // Uses the scene switcher when one exists, so its cleanup and progress bar run; otherwise
        // it falls back to a direct SceneManager load.
        if (Mivador.CurrentBaseT<UI_SceneSwitcher>.current != null)
        {
            Mivador.CurrentBaseT<UI_SceneSwitcher>.current.LoadSceneByName(MultiplayerSceneName);
            return;
        }
        SceneManager.LoadScene(MultiplayerSceneName);
    }

    public void OpenChildView(string key) {
        // Find returns the first entry with a matching key, so duplicate keys resolve to the
        // earliest one; an unknown key does nothing.
        ItemChildView childView = ListChildView.Find(i => i.Key == key);
        if (childView != null) {
            OpenChildView(ListChildView.IndexOf(childView));
        }
    }

    public void BackToPreviousView() {
        if (ParentView != null) {
            ParentView.gameObject.SetActive(true);
            gameObject.SetActive(false);

            if (Mivador.CrossSceneEnvironmentVariables.Current != null) {
                if (Mivador.CrossSceneEnvironmentVariables.Current.ListMainMenuPanelStat == null) {
                    Mivador.CrossSceneEnvironmentVariables.Current.ListMainMenuPanelStat = new List<int>();
                }
                // Drops the entry pushed when this panel was opened, keeping the recorded path in
                // step with the visible panel.
                Mivador.CrossSceneEnvironmentVariables.Current.ListMainMenuPanelStat.RemoveAt(
                    Mivador.CrossSceneEnvironmentVariables.Current.ListMainMenuPanelStat.Count - 1);
            }

            _Controller.SetCurView(ParentView);
        }
    }
}
