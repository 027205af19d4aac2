/*
 * Gives a seeded random sequence kept apart from Unity's global Random: the constructor seeds once
 * and stores the resulting state, and each RandomRange call swaps that state into
 * UnityEngine.Random, draws one value, saves the advanced state and puts the caller's global state
 * back. The same seed therefore yields the same sequence even when other code uses Random between
 * calls.
 */
using System;
using UnityEngine;

namespace Mivador
{
    public class RandomWrapper
    {
        UnityEngine.Random.State _state;
        UnityEngine.Random.State _preState;
        void BackupState()
        {
            this._preState = UnityEngine.Random.state;
            UnityEngine.Random.state = this._state;
        }
        void RestoreState()
        {
            this._state = UnityEngine.Random.state;
            UnityEngine.Random.state = this._preState;
        }
        public RandomWrapper(int seed)
        {
            UnityEngine.Random.State tState = UnityEngine.Random.state;
            UnityEngine.Random.InitState(seed);
            this._state = UnityEngine.Random.state;
            UnityEngine.Random.state = tState;
        }
        public int RandomRange(int min, int max)
        {
            BackupState();
            int rint = UnityEngine.Random.Range(min, max);
            RestoreState();
            return rint;
        }
        public float RandomRange(float min, float max)
        {
            BackupState();
            float rfloat = UnityEngine.Random.Range(min, max);
            RestoreState();
            return rfloat;
        }
    }
}
