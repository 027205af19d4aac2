/*
 * Shows banners and popups from prefab paths under the shared Canvas, pooling instances per loaded
 * prefab so inactive ones are reused instead of instantiated again. Canvas must be set before any
 * call, since every method reads it. ShowBanner and ShowMessage are async void, so callers cannot
 * await them and the object appears only once the asset load finishes. HideMessage finds a live
 * popup by id, and ClearAll destroys every pooled instance and empties the pool.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace LORVIRA.UI
{
    public static class Notification
    {
        public static Canvas Canvas { get; set; }

        /// <summary>
        /// Keyed by the loaded prefab asset; an instance in a list is free for reuse once inactive.
        /// </summary>
        private static readonly Dictionary<UnityEngine.Object, List<GameObject>> cache = new();
        
        public static async void ShowBanner(string text, Sprite sprite)
        {
            var obj = await GetFromCacheOrCreate<GameObject>("Assets/UI/Notification/Banner.prefab", Canvas.transform);
            if (obj)
            {
                var banner = obj.GetComponent<Banner>();
                if (banner)
                {
                    banner.Show(text, sprite);
                }
                // Moving to the last sibling draws the banner above the canvas's other children.
                obj.transform.SetAsLastSibling();
            }
        }
        public static async void ShowMessage(string text, float duration, string msgId=null, PopupAdditionalMsg msg = null)
        {
            // Popups are parented to a child named Popup under the canvas rather than to the
            // canvas itself.
            var obj = await GetFromCacheOrCreate<GameObject>("Assets/UI/Notification/Popup/Notification.prefab", Canvas.transform.Find("Popup"));
            if (obj)
            {
                var popup = obj.GetComponent<NotifyPopup>();
                if (popup)
                {
                    popup.Show(text, duration, msgId, msg);
                }
            }
        }
        public static void HideMessage(string msgId)
        {
            // Only the first popup with a matching id is hidden; with no match nothing happens.
            // GetComponentsInChildren without arguments skips inactive objects, so recycled popups
            // are not matched.
            var item = Canvas.GetComponentsInChildren<NotifyPopup>().FirstOrDefault(m => m.Id == msgId);
            if (item)
            {
                item.Hide();
            }
        }

        

        private static async Task<T> GetFromCacheOrCreate<T>(string path, Transform parent) where T : UnityEngine.Object
        {
            // A failed load returns default, which the callers' object checks then skip.
            var obj = await Utility.LoadAssetAsync<T>(path);
            if (obj == null)
            {
                return default;
            }
            if (!cache.ContainsKey(obj))
            {
                cache.Add(obj, new List<GameObject>());
            }

            T targetObj = default;
            
            var list = cache[obj];
            // An instance qualifies when it still exists and is inactive, for example a popup
            // after its Recycle call.
            if(list.Any(CanReuse))
            {
                targetObj = list.First(CanReuse) as T;
            }
            else
            {
                targetObj = UnityEngine.Object.Instantiate(obj, parent);
                if(targetObj is GameObject go)
                {
                    list.Add(go);
                    go.transform.localScale = Vector3.one;
                    // New instances start as first sibling, so they draw beneath existing siblings
                    // until moved.
                    go.transform.SetAsFirstSibling();
                }
            }

            return targetObj;
        }

        public static void ClearAll()
        {
            foreach (var lst in cache.Values)
            {
                foreach (var instance in lst)
                {
                    UnityEngine.Object.Destroy(instance);
                }
            }
            cache.Clear();
        }
        
        private static bool CanReuse(GameObject obj)
        {
            // A UnityEngine.Object tests false once destroyed, so destroyed entries are never
            // reused.
            return obj && !obj.activeSelf;
        }
    }
}
