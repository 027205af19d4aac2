/*
 * Turns a start and end point into evenly spaced dot instances, keeping a pool that grows as
 * needed and deactivating unused dots. State changes are forwarded to each dot's NodeStateSwitch.
 * AsyncRevealLink builds a list of delays that a coroutine consumes while turning dots on one by
 * one. The returned progress reads the same list, so its fraction and done state follow the
 * coroutine.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
namespace Mivador.Campaign
{
    public class MapNodeLinkGenerate : MonoBehaviour
    {
        public GameObject PrefabDotItem;
        public GameObject DotContainer;
        public List<GameObject> ListDotInstance;
        public float DotDistance = 0.1f;
        /// <summary>
        /// Holds the state switches only of dots created here, in creation order; dots already
        /// placed in ListDotInstance are not included.
        /// </summary>
        private List<NodeStateSwitch> ListNodeState;
        private float _distance;
        private int _activeCount;

        void Awake()
        {
            if (DotContainer == null)
                DotContainer = gameObject;
            ListNodeState = new List<NodeStateSwitch>();
        }

        public void UpdateLink(Vector3 start, Vector3 end)
        {
            // Example: a distance of 1.05 with DotDistance 0.1 gives 10 dots at t = 1/11 through
            // 10/11, so no dot sits on either endpoint.
            _distance = Vector3.Distance(start, end);

            int count = Mathf.FloorToInt(_distance / DotDistance);
            _activeCount = count;
            // The pool only grows; surplus instances from a longer earlier link are deactivated in
            // the loop below.
            while (ListDotInstance.Count < count)
            {
                var go = Instantiate(PrefabDotItem);
                go.transform.SetParent(DotContainer.transform);
                var state = go.GetComponent<NodeStateSwitch>();
                if (state != null)
                {
                    ListNodeState.Add(state);
                }
                ListDotInstance.Add(go);
            }

            for (int i = 0; i < ListDotInstance.Count; i++)
            {
                var go = ListDotInstance[i];
                go.SetActive(i < count);
                if (i < count)
                {
                    var pos = Vector3.Lerp(start, end, (float)(i + 1) / (count + 1));
                    go.transform.position = pos;
                }
            }
        }

        public void UpdateState(EnumNodeStatus state, bool visited)
        {
            // The visited flag is merged in here, so callers pass the state without it.
            if (visited)
                state |= EnumNodeStatus.Visited;

            foreach (var item in ListNodeState)
            {
                if (item != null)
                    item.SwitchState(state);
            }
        }

        public void SetVisible(bool visible)
        {
            foreach (var instance in ListDotInstance)
            {
                instance.SetActive(visible);
            }
        }

        public AsyncProgress AsyncRevealLink(float speed, bool inverse)
        {
            // The first delay covers the gap to the first dot, and each later delay one
            // DotDistance. Example: distance 1.05, 10 dots, speed 2 gives 0.0477 s, then ten waits
            // of 0.05 s.
            float uplinkT = _distance / (_activeCount + 1);
            var listCD = new List<float>();
            listCD.Add(uplinkT / speed);
            for (int i = 0; i < _activeCount; i++)
            {
                listCD.Add(DotDistance / speed);
            }

            // Stored as float so the progress division is not integer division; with zero dots the
            // list still holds one delay.
            float initialCount = listCD.Count;
            var result = new AsyncProgress(() => { return (initialCount - listCD.Count) / initialCount; }, () => { return listCD.Count == 0; });

            var listGeneratedInstance = new List<GameObject>();
            listGeneratedInstance.AddRange(ListDotInstance.GetRange(0, _activeCount));

            if (inverse)
                listGeneratedInstance.Reverse();
            StartCoroutine(CoRevealLink(listCD, listGeneratedInstance));
            return result;
        }

        /// <summary>
        /// Waits the first delay, then for each remaining delay shows the next dot and waits. A
        /// null instance list empties the delays so the progress reports done at once.
        /// </summary>
        public IEnumerator CoRevealLink(List<float> listCD, List<GameObject> listInstance)
        {
            if (listCD == null)
                yield break;
            if (listCD.Count == 0)
                yield break;
            if (listInstance == null)
            {
                listCD.Clear();
                yield break;
            }

            yield return new WaitForSeconds(listCD[0]);
            listCD.RemoveAt(0);
            while (listCD.Count > 0)
            {
                if (listInstance.Count > 0)
                {
                    listInstance[0].SetActive(true);
                    listInstance.RemoveAt(0);
                }
                yield return new WaitForSeconds(listCD[0]);
                listCD.RemoveAt(0);
            }
        }
    }
}
