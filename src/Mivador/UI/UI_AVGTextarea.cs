/*
 * Shows dialog text one character at a time and animates a cursor that appears once the text is
 * complete. SetDialog sets the name and border, then starts CoShowDialog. That coroutine types
 * each character after a real-time delay, or appends the rest at once when the static Skip is set,
 * then shows the cursor and clears CoDialog. Processing reports whether a typing coroutine is
 * still pending. Each frame the cursor bobs and blends between two colors, and it switches to the
 * highlight color while the left mouse button is held.
 */
using Mivador.Campaign;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Mivador.UI;
public class UI_AVGTextarea : MonoBehaviour
{
    [Serializable]
    public class ItemBorderType
    {
        public EnumTextBorder Border;

        public GameObject GO;
    }

    public List<ItemBorderType> ListBorderType;

    public Text TxtContent;

    public Text TxtName;

    public GameObject GOContainer;

    public RectTransform RTCursor;

    public float TextSpeed;

    /// <summary>
    /// Shared by all text areas. It is reset when each dialog starts, and setting it true finishes
    /// the running one immediately.
    /// </summary>
    public static bool Skip;

    public Color ColorTwinkle1;

    public Color ColorTwinkle2;

    public float CursorFloatSpeed = 1f;

    public float CursorFloatRange = 1f;

    public Color ColorHighlight = Color.white;

    private Vector2 CursorInitPos;

    public Image ImgCursorLight;

    /// <summary>
    /// Handle of the most recently started typing coroutine, set back to null when typing finishes.
    /// </summary>
    private static Coroutine CoDialog;

    public float CursorTwinkleSpeed = 2f;
    public static bool Processing => CoDialog != null;

    private void Awake()
    {
        if (RTCursor != null)
        {
            CursorInitPos = RTCursor.anchoredPosition;
        }
        if (GOContainer == null)
        {
            GOContainer = base.gameObject;
        }
        SetTextActive(active: false);
    }

    private void Update()
    {
        CursorFloatUpdate();
        CursorTwinkleUpdate();
        if (Input.GetMouseButton(0))
        {
            // Runs after the twinkle update, so the highlight overrides the blended color for the
            // frame.
            CursorHighlight();
        }
    }

    public void SetDialog(AVGDialogContent content, string character)
    {
        if (content != null)
        {
            TxtName.text = character;
            SwitchBorder(content.Border);
            CoDialog = StartCoroutine(CoShowDialog(content.Content));
        }
    }

    public IEnumerator CoShowDialog(string content)
    {
        if (TxtContent == null)
        {
            yield break;
        }

        string buf = content;
        TxtContent.text = null;

        ToggleCursor(active: false);
        Skip = false;
        if (buf.Length == 0)
        {
            // Waits one frame so the coroutine is running when its handle is stored.
            yield return null;
        }
        while (buf.Length > 0)
        {
            if (Skip)
            {
                // Appends every character not yet shown, then falls through to show the cursor.
                TxtContent.text += buf;
                break;
            }
            TxtContent.text += buf[0].ToString();
            buf = buf.Remove(0, 1);
            // Example: TextSpeed 20 waits about 0.05 s per character; the 0.01 keeps TextSpeed 0
            // from dividing by zero. Real time ignores timeScale.
            yield return new WaitForSecondsRealtime(1f / (0.01f + TextSpeed));
        }

        ToggleCursor(active: true);
        CoDialog = null;
    }

    public void SetTextActive(bool active)
    {
        GOContainer.SetActive(active);
    }

    public void ToggleCursor(bool active)
    {
        if (!(RTCursor == null))
        {
            RTCursor.gameObject.SetActive(active);
        }
    }

    public void CursorFloatUpdate()
    {
        if (!(RTCursor == null))
        {
            // Bobs the cursor up and down by CursorFloatRange around its Awake position.
            RTCursor.anchoredPosition = CursorInitPos + Vector2.up * Mathf.Sin(Time.unscaledTime * CursorFloatSpeed) * CursorFloatRange;
        }
    }

    public void CursorTwinkleUpdate()
    {
        if (!(ImgCursorLight == null))
        {
            // Maps the sine into 0..1; at 1 the color is pure ColorTwinkle1, at 0 pure
            // ColorTwinkle2.
            float blend = Mathf.Sin(Time.unscaledTime * CursorTwinkleSpeed) * 0.5f + 0.5f;
            ImgCursorLight.color = ColorTwinkle1 * blend + ColorTwinkle2 * (1f - blend);
        }
    }

    public void CursorHighlight()
    {
        if (!(ImgCursorLight == null))
        {
            ImgCursorLight.color = ColorHighlight;
        }
    }

    /// <summary>
    /// Turns off every border and turns on the last entry matching b, or the first entry when none
    /// matches; an empty list leaves everything unchanged.
    /// </summary>
    public void SwitchBorder(EnumTextBorder b)
    {
        if (ListBorderType.Count == 0)
        {
            return;
        }
        var target = ListBorderType[0];

        foreach (ItemBorderType item in ListBorderType)
        {
            item.GO.SetActive(value: false);
            if (item.Border == b)
            {
                target = item;
            }
        }
        target.GO.SetActive(value: true);
    }
}
