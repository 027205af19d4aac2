/*
 * Provides two wait objects for Unity coroutines. One enumerator keeps waiting while a predicate
 * returns true. A custom yield instruction waits a given number of frames and holds its countdown
 * while an optional pause check returns true.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace Mivador
{
    internal class WaitWhile : IEnumerator
    {
        private Func<bool> m_Predicate;

        public object Current => null;

        public bool MoveNext()
        {
            // With no predicate the wait ends on the first step.
            if (m_Predicate != null)
            {
                return this.m_Predicate();
            }
            else
            {
                return false;
            }
        }

        public void Reset()
        {
        }

        public WaitWhile(Func<bool> predicate)
        {
            this.m_Predicate = predicate;
        }
    }

    internal class WaitForFrames : CustomYieldInstruction
    {
        private Func<bool> IsPaused;
        int Frames;
        public override bool keepWaiting
        {
            get {
                if (IsPaused!=null && IsPaused())
                {
                    // While paused, the count is read but not decremented.
                    return Frames>0;
                }else{
                    // The post-decrement means a count of 2 keeps waiting on two checks and ends
                    // on the third, when Frames is 0.
                    return Frames-- > 0;
                }
            }
        }

        public WaitForFrames(int frames,Func<bool> isPaused = null)
        {
            Frames = frames;
            IsPaused = isPaused;
        }
    }
}
