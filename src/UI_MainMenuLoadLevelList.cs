/*
 * Button handler that opens the child view named by KeyLevelSelector, "LEVEL_SELECT" by default,
 * on the nearest parent UI_MainMenuTreeView.
 */
using System.Collections.Generic;
using UnityEngine;
using Mivador;

public class UI_MainMenuLoadLevelList : MonoBehaviour
{
    public string KeyLevelSelector = "LEVEL_SELECT";

    public UI_MainMenuTreeView ParentView;

    public List<MenuLevelSelectProfile> ListLevels;

    private bool _Init = false;

    private void Awake()
    {
        Init();
    }

    /// <summary>
    /// Looks up ParentView only when it is not assigned in the Inspector.
    /// </summary>
    void Init()
    {
        if(_Init) return;

        if(ParentView == null)
        {
            ParentView = GetComponentInParent<UI_MainMenuTreeView>();
        }
    }

    public void OnLoadLevel()
    {
        Init();
        var crossEnv = CrossSceneEnvironmentVariables.Current;

        if(ParentView != null)
        {
            // Without a parent view, the click does nothing.
            ParentView.OpenChildView(KeyLevelSelector);
        }
    }
}
