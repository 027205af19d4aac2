using UnityEngine;

using UnityEngine.UI;
using Unity.VisualScripting;

public class BattleUICanvasController : MonoBehaviour
{
    [System.Serializable]
    public struct CanvasSetting
    {
        public bool NeedControl;
        public Canvas CanvasObject;
    }

    [Header("同步控制选项")]
    [SerializeField] private CanvasSetting[] CanvasSettings;

    [Header("当前显示状态")]
    [SerializeField] private bool CurrentStatus = true;

    private void Awake()
    {
        SetCanvas(CurrentStatus);
        if (CanvasSettings.Length > 0)
        {
            // The first entry's canvas goes to LORVIRA.UI.Notification.Canvas, whether or not
            // NeedControl is set.
            LORVIRA.UI.Notification.Canvas = CanvasSettings[0].CanvasObject;
        }
    }

    /// <summary>
    /// 主要的显示/隐藏逻辑
    /// </summary>
    /// <param name="target_value">目标显示状态</param>
    public void SetCanvas(bool target_value)
    {
        for (int i = 0; i < CanvasSettings.Length; i++)
        {
            // Entries without NeedControl, or with no canvas assigned, are skipped.
            if (CanvasSettings[i].NeedControl && CanvasSettings[i].CanvasObject)
            {
                CanvasSettings[i].CanvasObject.enabled = target_value;
            }
        }
        CurrentStatus = target_value;
    }

    public Canvas GetLastCanvas()
    {
        // Expects at least one entry; it returns the last entry's canvas even when that entry has
        // NeedControl off.
        return CanvasSettings[CanvasSettings.Length - 1].CanvasObject;
    }


    private void Update()
    {
        if (Input.GetKey(KeyCode.LeftAlt) && Input.GetKeyDown(KeyCode.I))
        {
            SetCanvas(!CurrentStatus);
        }
    }
}
