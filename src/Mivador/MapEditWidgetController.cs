/*
 * Keeps a static set of every live MapEditWidgetController and a static set of focused widget
 * keys. When the key set is empty, everything counts as focused; otherwise only widgets whose
 * WidgetKey is in the set are focused. SetFocused, RemoveFocused and ClearFocused change the key
 * set and push the result to each registered controller, which passes it to the IMapEditWidget on
 * its object. A controller created later reads the current set in its Awake.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Mivador
{
    /// <summary>
    /// The high execution order makes this script's events run after those of default-order scripts
    /// on the same object.
    /// </summary>
    [DefaultExecutionOrder(1000)]
    public class MapEditWidgetController : MonoBehaviour
    {
        IMapEditWidget _Widget;

        /// <summary>
        /// A controller without a widget gets an empty key, which counts as unfocused whenever the
        /// set holds other keys.
        /// </summary>
        private string _WidgetKey => _Widget != null ? _Widget.WidgetKey : "";

        static HashSet<MapEditWidgetController> _AllControllers;
        private void Awake()
        {
            Register(this);
            // The widget is looked up after registering, so SetUnfocused finds it once any later
            // focus change reaches this controller.
            _Widget = GetComponent<IMapEditWidget>();
            if (_Widget != null)
                _Widget.SetItemUnfocused(!GetFocused(_Widget.WidgetKey));
        }
        private void OnDestroy()
        {
            UnRegister(this);
        }
        public void SetUnfocused(bool unfocused)
        {
            if (_Widget != null)
                _Widget.SetItemUnfocused(unfocused);
        }
        private static void Register(MapEditWidgetController controller)
        {
            if (_AllControllers == null)
            {
                _AllControllers = new HashSet<MapEditWidgetController>();
            }
            _AllControllers.Add(controller);
        }
        private static void UnRegister(MapEditWidgetController controller)
        {
            if (_AllControllers != null)
            {
                _AllControllers.Remove(controller);
            }
        }
        public static void SetFocused(string key)
        {
            if (_FocusedKey == null)
            {
                _FocusedKey = new HashSet<string>();
            }

            if (_AllControllers == null)
            {
                _AllControllers = new HashSet<MapEditWidgetController>();
            }

            // Adding a key that is already present changes nothing and skips the refresh. For
            // example, focusing "Troop" keeps Troop widgets shown and sets every other widget
            // unfocused.
            if (_FocusedKey.Add(key))
            {
                foreach (var item in _AllControllers)
                {
                    item.SetUnfocused(_FocusedKey.Count > 0 && !_FocusedKey.Contains(item._WidgetKey));
                }
            }

        }
        static HashSet<string> _FocusedKey;
        /// <summary>
        /// A missing or empty set means nothing is filtered, so every key reads as focused.
        /// </summary>
        public static bool GetFocused(string key)
        {
            if (_FocusedKey != null)
            {
                if (_FocusedKey.Count == 0)
                    return true;
                return _FocusedKey.Contains(key);
            }
            return true;
        }
        public static void RemoveFocused(string key)
        {
            if (_FocusedKey == null)
            {
                _FocusedKey = new HashSet<string>();
            }

            if (_AllControllers == null)
            {
                _AllControllers = new HashSet<MapEditWidgetController>();
            }

            // Removing the last key empties the set, and every widget becomes focused again.
            if (_FocusedKey.Remove(key))
            {
                foreach (var item in _AllControllers)
                {
                    item.SetUnfocused(_FocusedKey.Count > 0 && !_FocusedKey.Contains(item._WidgetKey));
                }
            }

        }
        public static void ClearFocused(string key)
        {
            if (_FocusedKey == null)
            {
                _FocusedKey = new HashSet<string>();
            }

            _FocusedKey.Clear();

            if (_AllControllers == null)
            {
                _AllControllers = new HashSet<MapEditWidgetController>();
            }
            foreach (var item in _AllControllers)
            {
                // Every registered widget is set focused.
                item.SetUnfocused(false);
            }
        }
    }
}
