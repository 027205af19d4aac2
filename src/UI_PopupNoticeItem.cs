/*
 * A notice that slides in from the right, waits, then slides out and destroys itself, all on
 * unscaled time so it keeps running while the game is paused.
 */
using UnityEngine;
using UnityEngine.UI;

public class UI_PopupNoticeItem : MonoBehaviour
{
    public Text Text;
    public RectTransform _transform;
    private float RemainingTime = 1;
    public float FadeTime = 1;
    float width;
    float destroyCountDown = -1;
    bool Discard;
    public void InitItem(string c,float t)
    {
        width = _transform.rect.width;
        Text.text = c;
        RemainingTime = t;
        gameObject.SetActive(true);
    }
    void OnEnable()
    {
        // Starts one width to the right; the slide-in uses the width read in InitItem.
        _transform.anchoredPosition = Vector2.right * width;
    }
    void Update()
    {
        RemainingTime -= Time.unscaledDeltaTime;
        if (RemainingTime < 0 && !Discard)
        {
            Discard = true;
            // The extra 0.1 s lets the slide-out finish before destruction; with FadeTime 1 and
            // width 200 it moves 200 units a second.
            destroyCountDown = FadeTime + .100f;
        }
        if (Discard)
        {
            destroyCountDown -= Time.unscaledDeltaTime;
            _transform.anchoredPosition += Vector2.right * width * (Time.unscaledDeltaTime / FadeTime);
            if (destroyCountDown < 0)
            {
                Destroy(gameObject);
            }
            return;
        }
        // Slides toward zero at the same rate and is clamped so it never overshoots to the left.
        if (_transform.anchoredPosition.x > 0) {
            _transform.anchoredPosition -= Vector2.right * width * (Time.unscaledDeltaTime / FadeTime);
            if (_transform.anchoredPosition.x < 0)
            {
                _transform.anchoredPosition = Vector2.zero;
            }
        }
    }
}
