/*
 * Sets Time.timeScale from a set of named requests, each with a priority, a scale and an optional
 * duration. Requests are held both in a dictionary by ID and in a SortedSet ordered by priority,
 * then scale, then ID. A game-lifetime coroutine counts finite durations down each frame in
 * unscaled time, drops the expired ones, and applies the lowest-sorted request's scale times
 * TimeScaleMultiplier, but only in single-player mode. GamePause overrides everything with a zero
 * scale. Each scene unload clears all requests and resets the pause.
 */
using UnityEngine;
using System.Collections.Generic;

namespace Mivador
{
    public class MivadorTimeScaleMgr : Singleton<MivadorTimeScaleMgr>
    {
        /// <summary>
        /// A default instance also serves as the SortedSet's comparer.
        /// </summary>
        public class MivadorTimeScaleMgrItem : IComparer<MivadorTimeScaleMgrItem>
        {
            public string ID = string.Empty;
            public int Priority = 50;
            public float TimeScale = 1.0f;
            public float Duration = -1.0f;
            public bool InfiniteDuration;

            public MivadorTimeScaleMgrItem()
            {

            }

            public MivadorTimeScaleMgrItem(string id, int priority, float timeScale, float duration)
            {
                ID = id;
                Priority = priority;
                TimeScale = timeScale;
                Duration = duration;
                // A zero or negative duration means the request lasts until it is removed or
                // replaced.
                InfiniteDuration = duration <= 0;
            }

            /// <summary>
            /// Items with equal priority and approximately equal scale are ordered by id, so the
            /// SortedSet keeps each of them.
            /// </summary>
            public int Compare(MivadorTimeScaleMgrItem x, MivadorTimeScaleMgrItem y)
            {
                int _compare(float A, float B)
                {
                    // Nearly equal scales count as equal, so float noise falls through to the ID
                    // order.
                    return Mathf.Approximately(A, B) ? 0 : A < B ? -1 : 1;
                }

                // Lower priority sorts first, then lower scale within a priority. For example,
                // priority 10 at scale 0.5 precedes priority 50 at scale 0.1, and the coroutine
                // applies the set's minimum.
                if (x.Priority == y.Priority)
                {
                    int scaleCompare = _compare(x.TimeScale, y.TimeScale);
                    return scaleCompare != 0 ? scaleCompare : string.CompareOrdinal(x.ID, y.ID);
                }
                else if (x.Priority > y.Priority)
                    return 1;
                else if (x.Priority < y.Priority)
                    return -1;
                return 0;
            }
        }

        public readonly Rcbool GamePause = new Rcbool();
        /// <summary>
        /// The physics step at scale 1; InitDataAfterInstance sets it to 0.02. fixedDeltaTime is
        /// kept at this value times the current scale.
        /// </summary>
        public float _InitTimeScale;
        public float TimeScaleMultiplier = 1.0f;

        private Dictionary<string, MivadorTimeScaleMgrItem> _dictItem;
        private SortedSet<MivadorTimeScaleMgrItem> _data;

        private MivadorTimeScaleMgr()
        {
            // The comparer also defines identity for Add and Remove. That is why items are
            // re-sorted by removing and re-adding them rather than by changing them in place.
            _data = new SortedSet<MivadorTimeScaleMgrItem>(new MivadorTimeScaleMgrItem());
            _dictItem = new Dictionary<string, MivadorTimeScaleMgrItem>();
        }

        protected override void InitDataAfterInstance()
        {
            base.InitDataAfterInstance();

            UnityEngine.SceneManagement.SceneManager.sceneUnloaded += (scene) =>
            {
                // Both collections are cleared together so they stay in agreement.
                _dictItem.Clear();
                _data.Clear();
                GamePause.Reset();
            };

            // Runs on the game-lifetime helper, so the loop survives the scene unloads that stop
            // scene-lifetime coroutines.
            CoroutineUtil.shared.StartCoroutine(CoSetTimeScale(), EnumLifeTime.LIFETIME_GAME);
            _InitTimeScale = 0.02f;
        }

        /// <summary>
        /// Unknown IDs are ignored. The dictionary and the set hold the same instance, so the set
        /// finds it by its current keys.
        /// </summary>
        public void Remove(string id)
        {
            MivadorTimeScaleMgrItem item;
            if (_dictItem.TryGetValue(id, out item))
            {
                _dictItem.Remove(id);
                _data.Remove(item);
            }
        }

        /// <summary>
        /// Returns the stored item. Changing its ID, Priority or TimeScale directly would leave the
        /// set out of order, so go through this method.
        /// </summary>
        public MivadorTimeScaleMgrItem SetTimeScale(string id, float timeScale, float duration = -1f, int priority = 50)
        {
            MivadorTimeScaleMgrItem oldItem;
            // The stored entry is removed while it still has its old sort keys.
            if (_dictItem.TryGetValue(id, out oldItem))
                _data.Remove(oldItem);
            // The same instance is updated for an existing ID, keeping the dictionary and the set
            // pointing at one object.
            var item = UpdateItemByKey(id, priority, timeScale, duration);
            _data.Add(item);
            return item;
        }

        private MivadorTimeScaleMgrItem UpdateItemByKey(string id, int priority, float timeScale, float duration)
        {
            MivadorTimeScaleMgrItem item;
            _dictItem.TryGetValue(id, out item);
            if (item == null)
            {
                item = new MivadorTimeScaleMgrItem(id, priority, timeScale, duration);
                _dictItem[id] = item;
            }
            else
            {
                item.Priority = priority;
                item.TimeScale = timeScale;
                item.Duration = duration;
                item.InfiniteDuration = duration <= 0;
            }
            return item;
        }

        System.Collections.IEnumerator CoSetTimeScale()
        {
            while (true)
            {
                // While paused, the scale is 0, durations do not count down and fixedDeltaTime is
                // left as it was.
                if (this.GamePause)
                {
                    Time.timeScale = 0;
                    yield return null;
                    continue;
                }

                // Durations use unscaled time, so a request lasts real seconds. For example,
                // duration 2 expires after about 2 real seconds even at scale 0.1.
                _data.RemoveWhere((e) =>
                {
                    if (e.InfiniteDuration)
                        return false;
                    e.Duration -= Time.unscaledDeltaTime;
                    return (e.Duration <= 0);
                });
                // Min is null when the set is empty, which gives scale 1.
                MivadorTimeScaleMgrItem item = _data.Min;
                // Outside single-player the scale is forced to 1 and the multiplier is ignored.
                Time.timeScale = (Singleton<SWSNetworkManager>.shared.PlayMode == SWSNetworkManager.NetworkPlayMode.SinglePlayer) ? ((item == null) ? 1.0f : item.TimeScale) * TimeScaleMultiplier : 1;
                // Keeps the number of physics steps per real second roughly constant. For example,
                // scale 0.5 gives a step of 0.01.
                Time.fixedDeltaTime = _InitTimeScale * Time.timeScale;
                yield return null;
            }
        }
    }
}
