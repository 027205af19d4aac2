/*
 * Coroutine waits that end at a time limit or when a callback returns false. Unity reads
 * keepWaiting once a frame, which advances the timer and runs the callbacks. The troop-unit
 * variant holds the wait open while its unit is on an off-mesh link.
 */
using System;
using UnityEngine;
namespace Mivador.Unit
{
    public class WaitForTimeOut : CustomYieldInstruction
    {
        public Func<bool> CallbackInterval;
        public Func<bool> CallbackEveryFrame;
        public Action OnTimeOut;

        protected float _timer;
        protected float _timeOut;
        protected float _interval;
        protected float _lastTimer;

        public bool ShouldPause { get; set; }

        public bool IsTimeOut { get; private set; }

        public float Timer => _timer;

        public WaitForTimeOut(float timeout, float interval)
        {
            _timer = 0;
            _timeOut = timeout;
            _interval = interval;
            // Starting more than one interval below zero makes the interval callback fire on the
            // first frame; e.g. an interval of 0.5 gives -1.5, and -1.5 + 0.5 <= 0.
            _lastTimer = -_interval - 1;
        }


        public WaitForTimeOut(float timeout, float interval, Func<bool> callbackInterval, Action onTimeOut = null) : this(timeout, null, interval, callbackInterval, onTimeOut)
        {
        }

        public WaitForTimeOut(float timeout, Func<bool> callbackEveryFrame, Action OnTimeOut = null) : this(timeout, callbackEveryFrame, -1, null, OnTimeOut)
        {
        }

        public WaitForTimeOut(float timeout, Func<bool> callbackEveryFrame, float interval, Func<bool> callbackInterval, Action onTimeOut)
        {
            CallbackInterval = callbackInterval;
            CallbackEveryFrame = callbackEveryFrame;
            OnTimeOut = onTimeOut;
            _timer = 0;
            _timeOut = timeout;
            _interval = interval;
            _lastTimer = -_interval - 1;
        }

        public override bool keepWaiting => loop();

        protected virtual bool loop()
        {
            // While paused, the timer holds still but the callbacks keep running every frame.
            _timer += ShouldPause ? 0 : Time.deltaTime;
            if (_timer >= _timeOut)
            {
                IsTimeOut = true;
                OnTimeOut?.Invoke();
                return false;
            }

            var tempr = true;
            var temp = true;
            if (CallbackEveryFrame != null)
            {
                tempr = CallbackEveryFrame();
            }

            // Without a positive interval and an interval callback, only the every-frame result
            // decides.
            if (_interval <= 0 || CallbackInterval == null) return tempr;
            if (_lastTimer + _interval <= _timer)
            {
                _lastTimer = _timer;
                // Between firings temp stays true, so the interval callback can only end the wait
                // on a frame where it runs.
                temp = CallbackInterval();
            }
            return tempr && temp;
        }
    }

    public class TroopUnitWaitForTimeOut : WaitForTimeOut
    {
        public TroopUnit TU;
        public TroopUnitWaitForTimeOut(TroopUnit tu, float timeout, float interval) : base(timeout, interval)
        {
            TU = tu;
        }

        public override bool keepWaiting => loop();
        protected new virtual bool loop()
        {
            // Returning before base.keepWaiting skips the base loop, so time spent on an off-mesh
            // link does not count toward the timeout.
            if (null != TU && TU.AgentIsOnOffMeshLink)
            {
                return true;
            }
            return base.keepWaiting;
        }
    }
}
