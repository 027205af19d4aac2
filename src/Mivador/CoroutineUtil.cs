/*
 * Runs Unity coroutines on two components added to one shared game object: one whose coroutines
 * are stopped whenever a scene unloads, and one that keeps running for the whole game. Callers go
 * through the CoroutineUtil singleton, which picks a component by lifetime. The component can key
 * a coroutine by a string ID, so it can later be stopped by name or replaced when started again
 * under the same ID. A finished coroutine's entry stays in the ID table until it is stopped,
 * cleared or overwritten by a new start under that ID.
 */
using UnityEngine;

namespace Mivador
{
    internal class CoroutineUtilComponent : MonoBehaviour
    {
        public string DebugID = "";

        /// <summary>
        /// Maps IDs to started coroutines. Only non-empty IDs are stored, and a later start under
        /// the same ID overwrites the entry.
        /// </summary>
        protected readonly System.Collections.Generic.Dictionary<string, Coroutine> _dictCache 
            = new System.Collections.Generic.Dictionary<string, Coroutine>();

        public Coroutine StartCoroutineEx(string coroutineID, System.Collections.IEnumerator routine, bool autoStopPreviousCoroutine = true)
        {
            // With the default true, any coroutine already keyed by this ID is stopped first. With
            // false, the old one keeps running but its entry is overwritten, so it can no longer
            // be stopped by ID.
            if (autoStopPreviousCoroutine)
                StopCoroutineEx(coroutineID);
            Coroutine outRoutine = null;
            // A null routine starts nothing and returns null, although the previous coroutine
            // under the ID may already have been stopped above.
            if (routine != null)
            {
                outRoutine = StartCoroutine(routine);
                if (string.IsNullOrEmpty(coroutineID) == false)
                    _dictCache[coroutineID] = outRoutine;
            }
            return outRoutine;
        }

        public void StopCoroutineEx(string coroutineID)
        {
            if (string.IsNullOrEmpty(coroutineID))
                return;
            Coroutine routine;
            _dictCache.TryGetValue(coroutineID, out routine);
            if (routine != null)
            {
                StopCoroutine(routine);
                _dictCache.Remove(coroutineID);
            }
        }

        public void StopAllCoroutineEx()
        {
            StopAllCoroutines();
            _dictCache.Clear();
        }
    }

    public sealed class CoroutineUtil : Singleton<CoroutineUtil>
    {
        private CoroutineUtilComponent _helperLifeTimeScene;
        private CoroutineUtilComponent _helperLifeTimeGame;

        private CoroutineUtil()
        {
        }

        protected override void InitDataAfterInstance()
        {
            var go = MRGameObject.shared;
            _helperLifeTimeScene = go.AddComponent<CoroutineUtilComponent>();
            _helperLifeTimeScene.DebugID = "_helperLifeTimeScene";
            _helperLifeTimeGame = go.AddComponent<CoroutineUtilComponent>();
            _helperLifeTimeGame.DebugID = "_helperLifeTimeGame";
            // Any scene unloading stops every scene-lifetime coroutine and clears its ID table.
            // The game-lifetime component is untouched.
            UnityEngine.SceneManagement.SceneManager.sceneUnloaded += (scene) =>
            {
                StopAllCotoutines(EnumLifeTime.LIFETIME_SCENE);
            };
        }

        private CoroutineUtilComponent HelperByLifeTime(EnumLifeTime lifeTime)
        {
            // Any value other than LIFETIME_SCENE selects the game-lifetime component.
            return lifeTime == EnumLifeTime.LIFETIME_SCENE ? _helperLifeTimeScene : _helperLifeTimeGame;
        }

        public Coroutine StartCoroutine(System.Collections.IEnumerator routine, EnumLifeTime lifeTime = EnumLifeTime.LIFETIME_SCENE)
        {
            // Started without an ID, so it is not tracked and can be stopped only by handle or by
            // stop-all.
            return HelperByLifeTime(lifeTime).StartCoroutine(routine);
        }

        public Coroutine StartCoroutine(string coroutineID, System.Collections.IEnumerator routine, bool stopCoroutineWithSameID = true, EnumLifeTime lifeTime = EnumLifeTime.LIFETIME_SCENE)
        {
            return HelperByLifeTime(lifeTime).StartCoroutineEx(coroutineID, routine, stopCoroutineWithSameID);
        }

        public void StopCoroutine(string coroutineID, EnumLifeTime lifeTime = EnumLifeTime.LIFETIME_SCENE)
        {
            HelperByLifeTime(lifeTime).StopCoroutineEx(coroutineID);
        }

        /// <summary>
        /// The owning component of the handle is not recorded, so both are asked to stop it. No ID
        /// entry is removed here.
        /// </summary>
        public void StopCoroutine(Coroutine routine)
        {
            _helperLifeTimeScene.StopCoroutine(routine);
            _helperLifeTimeGame.StopCoroutine(routine);
        }

        public void StopAllCotoutines(EnumLifeTime lifeTime = EnumLifeTime.LIFETIME_SCENE)
        {
            HelperByLifeTime(lifeTime).StopAllCoroutineEx();
        }
    }
}
