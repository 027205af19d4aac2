using System;
using System.Collections;
using Mivador;
using UnityEngine;

namespace LORVIRA
{
    /// <summary>
    /// A timer that runs over frames from StartEasing: each frame it calls OnEasing with the eased
    /// progress from 0 to 1, and at the end OnFinish. It is driven by a scene coroutine, so it
    /// follows Time.deltaTime (paused with the game) unless UnScaledTime is set, and stops when the
    /// scene unloads. A new start or Cancel drops the run in progress without OnFinish.
    /// </summary>
    public class LORVIRAEase
    {
        public enum EaseType
        {
            linear
        }

        public Action<float> OnEasing;
        public Action OnFinish;
        public bool UnScaledTime;

        /// <summary>
        /// Seconds since the start.
        /// </summary>
        public float Timer { get; protected set; }

        /// <summary>
        /// True until the first start, and again once a run has finished or been cancelled.
        /// </summary>
        public bool IsFinished { get; protected set; } = true;

        /// <summary>
        /// Linear progress from 0 to 1; a zero duration counts as done.
        /// </summary>
        public float Percentage
        {
            get { return _duration > 0 ? Mathf.Clamp01(Timer / _duration) : 1f; }
        }

        protected float _duration;
        protected Func<float, float> _easeFunc;
        protected Func<float> _deltaTime;
        protected Coroutine _routine;
        // Counts starts and cancels, so a run that was replaced from inside a callback stops.
        protected int _run;

        /// <summary>
        /// easeFunc, when given, maps the linear progress to the value passed to OnEasing in place
        /// of easeType.
        /// </summary>
        public void StartEasing(float duration, EaseType easeType = EaseType.linear, Func<float, float> easeFunc = null)
        {
            Begin(duration, easeFunc, null);
        }

        protected void Begin(float duration, Func<float, float> easeFunc, Func<float> deltaTime)
        {
            Cancel();
            _duration = duration;
            Timer = 0;
            _easeFunc = easeFunc;
            _deltaTime = deltaTime;
            IsFinished = false;
            _routine = Singleton<CoroutineUtil>.shared.StartCoroutine(CoEasing(_run));
        }

        public void Cancel()
        {
            ++_run;
            if (null != _routine)
            {
                Singleton<CoroutineUtil>.shared.StopCoroutine(_routine);
                _routine = null;
            }
            IsFinished = true;
        }

        // linear is the only ease type, so without easeFunc the progress is passed on as it is.
        protected float Evaluate(float percent)
        {
            return null != _easeFunc ? _easeFunc(percent) : percent;
        }

        protected float DeltaTime
        {
            get
            {
                if (null != _deltaTime)
                    return _deltaTime();
                return UnScaledTime ? Time.unscaledDeltaTime : Time.deltaTime;
            }
        }

        private IEnumerator CoEasing(int run)
        {
            while (Timer < _duration)
            {
                yield return null;
                Timer += DeltaTime;
                OnEasing?.Invoke(Evaluate(Percentage));
                if (run != _run)
                    yield break;
            }
            _routine = null;
            IsFinished = true;
            OnFinish?.Invoke();
        }
    }

    /// <summary>
    /// An ease that also carries the values it runs between; the callers interpolate them from the
    /// progress or the timer.
    /// </summary>
    public class LORVIRAEase<T> : LORVIRAEase
    {
        public T StartValue;
        public T TargetValue;

        /// <summary>
        /// deltaTime gives each frame's step in place of the game clock, e.g. Time.unscaledDeltaTime
        /// for a timer that runs while the game is paused.
        /// </summary>
        public void StartEasing(float duration, EaseType easeType, Func<float> deltaTime)
        {
            Begin(duration, null, deltaTime);
        }
    }
}
