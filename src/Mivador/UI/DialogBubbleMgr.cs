/*
 * Creates bubble views under one container and caches them: dialog bubbles keyed by troop, message
 * bubbles keyed by unit, and message bubbles for game objects that carry no unit. Each Get method
 * returns the cached view, or instantiates the prefab, sets what it tracks and stores it. A
 * destroyed bubble calls UnRegisterView, which drops its unit- or object-keyed entry, while
 * troop-keyed entries leave only through RemoveView. A toggle message shows or hides the manager's
 * own object.
 */
using System.Collections.Generic;
using UnityEngine;
using Mivador.Unit;

namespace Mivador.UI
{
    public class DialogBubbleMgr : CurrentBaseT<DialogBubbleMgr>
    {
        public GameObject PrefabBubble;
        public GameObject PrefabMsgBubble;
        public Transform BubbleContainer;
        /// <summary>
        /// Troop-keyed dialog bubbles; UnRegisterView does not search this dictionary, so only
        /// RemoveView clears its entries.
        /// </summary>
        public Dictionary<Mivador.Unit.Troop, DialogBubbleView> _dictCache;
        /// <summary>
        /// Unit-keyed bubbles, created lazily on the first request.
        /// </summary>
        public Dictionary<Mivador.Unit.TroopUnit, BaseBubbleView> _dictCacheStr;
        public Dictionary<GameObject, BaseBubbleView> _dictCacheGO;

        /// <summary>
        /// Bubbles parented under the manager, which is the default container, hide with it and
        /// stop updating. A payload that is not a bool is ignored.
        /// </summary>
        [OnMessage("WM.UI.ToggleBubbles")]
        void OnToggleBubbles(object isOn, object a)
        {
            if (isOn is bool)
            {
                gameObject.SetActive((bool)isOn);
            }
        }

        void Awake()
        {
            base.Awake();
            
            if(BubbleContainer == null)
            {
                BubbleContainer = transform;
            }

            Share<MessageCenter>.shared.Register(this, true);
        }

        /// <summary>
        /// Returns null when no prefab is set. If the prefab lacks a DialogBubbleView, the object
        /// is still instantiated but null is returned.
        /// </summary>
        public DialogBubbleView GetNewView(Mivador.Unit.Troop t)
        {
            if (PrefabBubble != null)
            {
                var goBubble = GameObject.Instantiate(PrefabBubble, BubbleContainer);
                var bubbleInst = goBubble.GetComponent<DialogBubbleView>();
                if (bubbleInst != null)
                {
                    bubbleInst._Troop = t;
                }
                return bubbleInst;
            }
            return null;
        }

        public MsgBubbleView GetMsgView(TroopUnit trackingUnit) {
            return GetView<MsgBubbleView>(trackingUnit, PrefabMsgBubble);
        }
        /// <summary>
        /// A cache hit returns the stored view cast to T, which is null if it was stored as another
        /// subtype. Otherwise the prefab is instantiated, raised by the unit's height (0 for a null
        /// unit) and cached, even when the component lookup returned null.
        /// </summary>
        public T GetView<T>(TroopUnit trackingUnit, GameObject prefabBubble) where T : BaseBubbleView
        {
            if (_dictCacheStr == null) 
            {
                _dictCacheStr = new Dictionary<TroopUnit, BaseBubbleView>();
            }

            if (_dictCacheStr.TryGetValue(trackingUnit, out var newView))
                return newView as T;

            T bubbleView = default(T);
            var inst = GameObject.Instantiate(prefabBubble, BubbleContainer).GetComponent<T>();
            float unitHeight = 0;
            if (trackingUnit != null) {
                unitHeight = trackingUnit.UnitHeight;
            }
            if (inst != null)
            {
                inst._TU = trackingUnit;
                // Example: UnitHeight 2 puts the followed point 2 units above the unit's position,
                // before Offset is added.
                inst.TargetOffset = unitHeight * Vector3.up;
                inst.IsTrackingUnit = true;
            }
            bubbleView = inst;
            _dictCacheStr.Add(trackingUnit, bubbleView);
            return bubbleView;
        }

        /// <summary>
        /// Prefers the unit-keyed cache when the object carries a TroopUnit, so the bubble follows
        /// the unit and falls back to its captain rather than following the raw transform.
        /// </summary>
        public MsgBubbleView GetMsgView(GameObject target) {
            Mivador.Unit.TroopUnit tu = target.GetComponent<TroopUnit>();
            if (tu != null)
            {
                return GetView<MsgBubbleView>(tu, PrefabMsgBubble);
            }
            return GetView<MsgBubbleView>(target, PrefabMsgBubble);
        }

        public T GetView<T>(GameObject trackingGO, GameObject prefabBubble) where T : BaseBubbleView
        {
            if (_dictCacheGO == null)
            {
                _dictCacheGO = new Dictionary<GameObject, BaseBubbleView>();
            }

            if (_dictCacheGO.TryGetValue(trackingGO, out var newViewGO))
                return newViewGO as T;

            T bubbleView = default(T);
            var msgBubble = GameObject.Instantiate(prefabBubble, BubbleContainer).GetComponent<T>();

            if (msgBubble != null)
            {
                // The setter turns off unit tracking and caches the target's renderer for
                // visibility scaling.
                msgBubble.Target = trackingGO.transform;
            }
            bubbleView = msgBubble;
            _dictCacheGO.Add(trackingGO, bubbleView);
            return bubbleView;
        }

        /// <summary>
        /// Uses the same cache-or-create pattern for troops. A null from GetNewView is cached too,
        /// so later calls return null without retrying.
        /// </summary>
        public DialogBubbleView GetView(Mivador.Unit.Troop t)
        {
            if (_dictCache == null)
            {
                _dictCache = new Dictionary<Mivador.Unit.Troop, DialogBubbleView>();
            }
            if (_dictCache.TryGetValue(t, out var bubbleView))
                return bubbleView;
            var newView = GetNewView(t);
            _dictCache.Add(t, newView);
            return newView;
        }

        /// <summary>
        /// Destroys the bubble's object and removes its entry; an unknown troop or a missing cache
        /// does nothing.
        /// </summary>
        public void RemoveView(Mivador.Unit.Troop t)
        {
            if (_dictCache == null)
                return;
            if (_dictCache.TryGetValue(t, out var value))
            {
                GameObject.Destroy(value.gameObject);
                _dictCache.Remove(t);
            }
        }

        /// <summary>
        /// Views don't store their keys, so both dictionaries are scanned by value. Each removal
        /// waits until its scan ends, because a Dictionary cannot change while it is being
        /// enumerated.
        /// </summary>
        public void UnRegisterView(BaseBubbleView view)
        {
            Mivador.Unit.TroopUnit tu = null;
            if (_dictCacheStr != null)
            {
                foreach(var kv in _dictCacheStr)
                {
                    if(kv.Value == view)
                    {
                        tu = kv.Key;
                        break;
                    }
                }
            }

            GameObject targetGO = null;
            if (_dictCacheGO != null)
            {
                foreach (var kv in _dictCacheGO)
                {
                    if (kv.Value == view)
                    {
                        targetGO = kv.Key;
                        break;
                    }
                }
            }
            if (targetGO != null)
            {
                _dictCacheGO.Remove(targetGO);
            }

            if (tu != null)
            {
                _dictCacheStr.Remove(tu);
            }
        }
    };
}
