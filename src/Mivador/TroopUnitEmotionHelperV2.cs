/*
 * Shows one of the Emotions sprites on sr for a given time, then hides it. Each call stops the
 * previous display coroutine, so only the latest timer hides the sprite. An index outside Emotions
 * hides the sprite at once.
 */
using System.Collections;
using UnityEngine;

namespace Mivador
{
public class TroopUnitEmotionHelperV2 : MonoBehaviour, ITroopUnitEmotionHelperV2
{
    public SpriteRenderer sr;
    public Sprite[] Emotions;
    private Coroutine m_lastCoroutine;

    public void ShowEmotion(int index, float duration)
    {
        if (null != m_lastCoroutine)
        {
            StopCoroutine(m_lastCoroutine);
        }
        if(index < 0 || index >= Emotions.Length)
        {
            sr.enabled = false;
            return;
        }

        m_lastCoroutine = StartCoroutine(CoDisplay(index, duration));
    }
    private IEnumerator CoDisplay(int index, float duration)
    {
        try
        {
            sr.enabled = true;
            sr.sprite = Emotions[index];
        }
        catch { }
        // WaitForSeconds uses scaled time, so a time scale of zero delays the hide.
        yield return new WaitForSeconds(duration);
        sr.enabled = false;
        m_lastCoroutine = null;
    }
}
}
