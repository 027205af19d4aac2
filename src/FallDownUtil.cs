/*
 * Drops a transform by a requested height with speed that grows under gravity, in a coroutine run
 * on the shared CoroutineUtil. Calls made while a fall runs only add to the remaining distance
 * instead of starting a second coroutine, and IsFalling is true while that coroutine's handle is
 * held.
 */
using UnityEngine;
using System.Collections;
using Mivador;

public class FallDownUtil
{
    public Transform transform;//播放动画的transform
    private Coroutine m_lastCoFall;
    private float m_FallOffsetY;
    public bool IsFalling => m_lastCoFall != null;

    public void Fall(float offsetY)
    {
        if (null == transform)
        {
            return;
        }

        m_FallOffsetY += offsetY;
        if (m_lastCoFall == null)
        {
            m_lastCoFall = Singleton<CoroutineUtil>.shared.StartCoroutine(CoFall());
            // StartCoroutine runs CoFall up to its first yield at once; with no positive offset it
            // ends before the handle is assigned, so the handle is cleared here to keep IsFalling
            // false.
            if (m_FallOffsetY <= 0f)
            {
                m_lastCoFall = null;
            }
        }
    }

    private IEnumerator CoFall()
    {
        float speed = 0.0f;
        bool shouldExit = false;
        while (m_FallOffsetY > 0f && null != transform)
        {
            speed += Mathf.Abs(Physics.gravity.y * Time.deltaTime);
            float t_fall = speed * Time.deltaTime;
            // The last step is clamped to what remains, so the total drop equals the summed
            // offsets exactly.
            if (m_FallOffsetY - t_fall <= 0f)
            {
                t_fall = m_FallOffsetY;
                m_FallOffsetY = 0f;
                shouldExit = true;
            }
            else
            {
                m_FallOffsetY -= t_fall;
            }
            transform.position = transform.position - new Vector3(0f, t_fall, 0f);
            if (shouldExit)
            {
                break;
            }
            yield return null;
        }

        m_lastCoFall = null;
    }
}
