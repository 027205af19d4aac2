/*
 * Loading overlay that detaches itself and survives scene loads. StartLoadingProgress stores a
 * progress getter and activates the object. Update then fills the image and slides an icon to
 * match. Once progress reaches 1 and audio isn't fading, it fades its CanvasGroup over 0.3s of
 * unscaled time and destroys itself, or destroys itself at once.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class UI_LoadingProgressBarController : MonoBehaviour
{
    /// <summary>
    /// Stored as a delegate so an AsyncOperation and an AsyncProgress can share the same Update
    /// path.
    /// </summary>
    private Func<float> _CurrentAsync;

    public Image ImgProgressBar;

    public bool Fadeout = true;

    public RectTransform ProgressIcon;
    public RectTransform LeftTop;
    public RectTransform RightTop;


    void Start()
    {
        // DontDestroyOnLoad applies only to root objects, hence the detach first.
        transform.SetParent(null);
        DontDestroyOnLoad(gameObject);
        Resources.UnloadUnusedAssets();
    }

    private void Update()
    {
        if(_CurrentAsync == null) return;

        var progress = _CurrentAsync();
        if(ImgProgressBar != null)
        {
            ImgProgressBar.fillAmount = progress;
        }

        if (LeftTop != null && RightTop != null && ProgressIcon != null)
        {
            // Linear blend between the two anchors; progress 0.25 puts the icon a quarter of the
            // way from LeftTop to RightTop.
            ProgressIcon.position = LeftTop.position * (1 - progress) + RightTop.position * progress;
        }

        // Completion waits while an audio fade runs.
        if (Mivador.AudioMgr.IsFading)
        {
            return;
        }

        // AsyncOperation.progress stops at 0.9 while scene activation is held back, so completion
        // is reached only after activation.
        if (Mathf.Approximately(progress, 1f))
        {
            var cg = GetComponent<CanvasGroup>();
            if (cg && Fadeout)
            {
                LeanTween.value(1f, 0f, 0.3f)
                    .setIgnoreTimeScale(true)
                    .setOnUpdate(val =>
                    {
                        cg.alpha = val;
                    })
                    .setOnComplete(() =>
                    {
                        Destroy(gameObject);
                    });
                // Disabling stops Update, so the fade tween is not started again on later frames.
                enabled = false;
            }
            else
            {
                Destroy(gameObject);
            }
        }
    }

    public void StartLoadingProgress(AsyncOperation async)
    {
        if (async == null) return;

        gameObject.SetActive(true);
        // The lambda reads the operation live each frame.
        _CurrentAsync = () => async.progress;
    }

    public void StartLoadingProgress(AsyncProgress progress)
    {
        if (progress == null) return;

        gameObject.SetActive(true);
        _CurrentAsync = () => progress.Progress;
    }
}
