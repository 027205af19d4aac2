/*
 * Static access point that spawns notices under a container, each shown for TimeLast seconds.
 */
using UnityEngine;
using UnityEngine.UI;

public class UI_PopupNoticeMgr : MonoBehaviour
{
    public static UI_PopupNoticeMgr shared;
    public GameObject PrefabNoticeTemplate;
    public float aniTime = 1;
    public RectTransform RootNoticeContainer;
    public float TimeLast = 3;
    void Awake()
    {
        shared = this;
    }

    public void PopANotice(string content)
    {
        var noticeitem = Instantiate(PrefabNoticeTemplate);
        // SetParent keeps the world transform, which can alter local scale, so scale is reset
        // right after.
        noticeitem.transform.SetParent(RootNoticeContainer);
        noticeitem.transform.localScale = Vector3.one;
        noticeitem.GetComponent<UI_PopupNoticeItem>().InitItem(content, TimeLast);
    }

}
