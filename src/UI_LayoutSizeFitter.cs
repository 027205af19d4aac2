/*
 * Resizes this RectTransform, on the chosen axes, to the bounding box of its active children plus
 * any LayoutGroup padding. UpdateSize only sets a flag. LateUpdate then starts a coroutine that
 * waits one frame and does the resize, so many requests in a frame lead to one pass. After
 * resizing, it switches the nearest ContentSizeFitter on this object or above off and on.
 */
using System.Collections.Generic;
using Mivador;
using UnityEngine;
using UnityEngine.UI;

public class UI_LayoutSizeFitter : MonoBehaviour
{
    private ContentSizeFitter _SizeFitter;
    public bool Horizontal;
    public bool Vertical;

    private bool needUpdate;

    // 协程
    private Coroutine CoroutineUpdateSize;

    public void LateUpdate()
    {
        // The handle check stops a second coroutine while one is pending; UpdateSizeImmediate
        // clears the handle when it is done.
        if (needUpdate && CoroutineUpdateSize == null)
        {
            CoroutineUpdateSize = StartCoroutine(CoUpdateSize());
        }
    }

    private void Awake()
    {
        if (_SizeFitter == null)
        {
            _SizeFitter = GetComponentInParent<ContentSizeFitter>();
        }
    }

    private void OnDisable()
    {
        // Clearing the handle lets LateUpdate start a new pass once the component is enabled
        // again; needUpdate stays set, so a pending request is kept.
        CoroutineUpdateSize = null;
    }

    public void UpdateSizeImmediate()
    {
        LayoutGroup mLayoutGroup = GetComponent<LayoutGroup>();
        int childCount = transform.childCount;
        List<RectTransform> rectList = new List<RectTransform>();
        for (int i = 0; i < childCount; i++)
        {
            Transform child = transform.GetChild(i);
            if (child.gameObject.activeInHierarchy)
            {
                rectList.Add(child.GetComponent<RectTransform>());
            }
        }

        // Children without a RectTransform give null and are dropped.
        rectList.RemoveAll(i => i == null);
        Vector2 x = default(Vector2);
        Vector2 y = default(Vector2);
        bool initialized = false;
        // Edges are taken as anchoredPosition plus rect bounds, e.g. a child at x 10 with rect
        // -50..50 spans -40..60.
        foreach (RectTransform item in rectList)
        {
            Rect rect = item.rect;
            Vector2 anchoredPosition = item.anchoredPosition;
            if (!initialized)
            {
                x.x = anchoredPosition.x + rect.xMin;
                x.y = anchoredPosition.x + rect.xMax;
                y.x = anchoredPosition.y + rect.yMin;
                y.y = anchoredPosition.y + rect.yMax;
                initialized = true;
            }
            else
            {
                x.x = Mathf.Min(x.x, anchoredPosition.x + rect.xMin);
                x.y = Mathf.Max(x.y, anchoredPosition.x + rect.xMax);
                y.x = Mathf.Min(y.x, anchoredPosition.y + rect.yMin);
                y.y = Mathf.Max(y.y, anchoredPosition.y + rect.yMax);
            }
        }

        // With no active children both sizes stay 0, so the result is the padding alone.
        float width = Mathf.Abs(x.y - x.x);
        float height = Mathf.Abs(y.y - y.x);
        if (mLayoutGroup != null)
        {
            width += mLayoutGroup.padding.left + mLayoutGroup.padding.right;
            height += mLayoutGroup.padding.top + mLayoutGroup.padding.bottom;
        }

        RectTransform selfRect = GetComponent<RectTransform>();
        if (selfRect != null)
        {
            Vector2 sizeDelta = selfRect.sizeDelta;
            if (Horizontal)
            {
                sizeDelta.x = width;
            }

            if (Vertical)
            {
                sizeDelta.y = height;
            }

            selfRect.sizeDelta = sizeDelta;
        }

        if (_SizeFitter != null)
        {
            _SizeFitter.SetEnabled(false);
            _SizeFitter.SetEnabled(true);
        }

        CoroutineUpdateSize = null;
        needUpdate = false;
    }

    public System.Collections.IEnumerator CoUpdateSize()
    {
        // Waiting one frame lets repeated UpdateSize calls in that frame share this one pass.
        yield return null;
        UpdateSizeImmediate();
    }

    public void UpdateSize()
    {
        needUpdate = true;
    }
}
