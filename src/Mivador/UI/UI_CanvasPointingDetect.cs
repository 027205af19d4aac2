/*
 * Tells whether the mouse or a touch is over any UI graphic by raycasting against each live
 * instance's GraphicRaycaster. Instances add themselves to a static list in Awake and leave it in
 * OnDestroy. The static IsPointerOverUIObject methods ask each instance in turn and stop at the
 * first hit. Each instance caches its mouse result and its touch result separately, and Update
 * marks both stale once per frame, so repeated queries within a frame raycast at most once per
 * instance.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
namespace Mivador.UI
{
    /// <summary>
    /// Detector for pointer over UI or not.
    /// </summary>
    public class UI_CanvasPointingDetect : MonoBehaviour
    {
        /// <summary>
        /// Target canvas raycaster to detect. If <c>null</c>, will try to find at initialization.
        /// </summary>
        public GraphicRaycaster TargetCaster;

        /// <summary>
        /// Shared by all instances and created lazily on the first Register; it is never set back
        /// to null, so an empty list just yields false.
        /// </summary>
        static List<UI_CanvasPointingDetect> _activeDetectors;

        static void Register(UI_CanvasPointingDetect instance)
        {
            if (_activeDetectors == null)
            {
                _activeDetectors = new List<UI_CanvasPointingDetect>();
            }

            _activeDetectors.Add(instance);
        }

        static void UnRegister(UI_CanvasPointingDetect instance)
        {
            if (_activeDetectors == null)
                return;

            _activeDetectors.Remove(instance);
        }

        public static bool IsPointerOverUIObject()
        {
            // With one or more touches the mouse is ignored entirely, and only the first touch is
            // tested.
            if (Input.touchCount > 0)
                return IsPointerOverUIObject(Input.GetTouch(0));

            if (_activeDetectors != null)
            {
                foreach (var i in _activeDetectors)
                {
                    // Destroyed objects compare equal to null under Unity's overloaded equality,
                    // so stale entries are skipped instead of queried.
                    if (i == null) continue;
                    if (i.IsInstancePointerOverUIObject())
                        return true;
                }
            }

            return false;
        }

        public static bool IsPointerOverUIObject(Touch touch)
        {
            if (_activeDetectors != null)
            {
                foreach (var i in _activeDetectors)
                {
                    if (i == null) continue;
                    if (i.IsInstancePointerOverUIObject(touch))
                        return true;
                }
            }

            return false;
        }

        void Awake()
        {
            Register(this);
            // Forces a fresh raycast on the first query, even before Update has run.
            _ClearCacheFlag = true;
            if (!TargetCaster)
            {
                // Awake searches parents, while the lazy lookups in the query methods search
                // children.
                TargetCaster = GetComponentInParent<GraphicRaycaster>();
            }
        }

        void Update()
        {
            // Invalidates both caches once per frame: the next query recomputes, and later queries
            // in the same frame reuse that result.
            _ClearCacheFlag = true;
            _ClearFingerCacheFlag = true;
        }

        void OnDestroy()
        {
            UnRegister(this);
        }

        /// <summary>
        /// Mouse-result cache; while _ClearCacheFlag is true, _Cache is stale.
        /// </summary>
        bool _ClearCacheFlag = true;
        bool _Cache;

        bool _ClearFingerCacheFlag = true;
        bool _FingerCache;
        public bool IsInstancePointerOverUIObject()
        {
            // Inactive detectors report no hit without reading or refreshing the cache.
            if (!gameObject.activeInHierarchy)
                return false;

            if (_ClearCacheFlag)
            {
                if (TargetCaster == null)
                {
                    TargetCaster = GetComponentInChildren<GraphicRaycaster>();
                }

                if (TargetCaster == null)
                {
                    // Returns before clearing the flag, so the lookup is retried on every call
                    // until a raycaster exists.
                    return false;
                }

                Vector2 mousePos;
                // Without a mouse this returns false with the flag still set, leaving _Cache
                // untouched.
                if (Input.mousePresent)
                {
                    mousePos = Input.mousePosition;
                }
                else
                {
                    // touch should use IsPointerOverUIObject(Touch touch)
                    return false;
                }

                PointerEventData evd = new PointerEventData(EventSystem.current)
                {
                    position = mousePos,
                    pressPosition = mousePos
                };

                List<RaycastResult> result = new List<RaycastResult>();
                TargetCaster.Raycast(evd, result);
                // Any result at all counts as over UI; for example, a single hit image in the list
                // gives true.
                _Cache = result.Count > 0;
                _ClearCacheFlag = false;
            }

            return _Cache;
        }

        public bool IsInstancePointerOverUIObject(Touch touch)
        {
            if (!gameObject.activeInHierarchy)
                return false;

            // The touch cache is keyed only by frame, not by touch, so a second query in the same
            // frame with a different touch returns the first touch's result.
            if (_ClearFingerCacheFlag)
            {
                if (TargetCaster == null)
                {
                    TargetCaster = GetComponentInChildren<GraphicRaycaster>();
                }

                if (TargetCaster == null)
                {
                    return false;
                }

                PointerEventData evd = new PointerEventData(EventSystem.current)
                {
                    position = touch.position,
                    pressPosition = touch.position,
                };

                List<RaycastResult> result = new List<RaycastResult>();
                TargetCaster.Raycast(evd, result);
                _FingerCache = result.Count > 0;
                _ClearFingerCacheFlag = false;
            }

            return _FingerCache;
        }
    }
}
