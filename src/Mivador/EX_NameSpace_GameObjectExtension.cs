/*
 * Extension helpers for GameObject, Behaviour and collections. The component helpers return an
 * existing component before adding one and accept a null GameObject. The Enable* methods pass
 * possibly null arrays through EmptyIfNull, so a missing object makes their loops do nothing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Mivador
{
    public static class GameObjectExtension
    {
        public static T AddComponentIfNotExists<T>(this GameObject obj) where T : Component
        {
            // Unity's overloaded == also treats a destroyed GameObject as null here, so this
            // returns default instead of throwing.
            if(null == obj)
            {
                return default(T);
            }

            T target = obj.GetComponent<T>();
            if (target == null)
            {
                target = obj.AddComponent<T>();
            }
            return target;
        }

        public static Component AddComponentIfNotExists(this GameObject obj, Type type)
        {
            if (null == obj)
            {
                return null;
            }

            Component target = obj.GetComponent(type);
            if (target == null)
            {
                target = obj.AddComponent(type);
            }
            return target;
        }

        /// <summary>
        /// Skips a null or destroyed Behaviour, so callers can pass the result of a lookup that may
        /// fail.
        /// </summary>
        public static void SetEnabled(this Behaviour mb, bool enabled)
        {
            if(null != mb)
            {
                mb.enabled = enabled;
            }
        }

        /// <summary>
        /// 启用/禁用所有特定类型的组件
        /// </summary>
        public static void EnableComponents<T>(this GameObject obj, bool bEnable) where T : Behaviour
        {
            // obj?. turns a null obj into a null array, and EmptyIfNull turns that into an empty
            // sequence.
            foreach (var c in (obj?.GetComponents<T>()).EmptyIfNull())
            {
                c.SetEnabled(bEnable);
            }
        }

        /// <summary>
        /// 启用/禁用自己和所有父类上的特定类型的组件
        /// </summary>
        public static void EnableComponentsInParent<T>(this GameObject obj, bool bEnable) where T : Behaviour
        {
            // GetComponentsInParent walks from this object up through its ancestors. With the
            // default argument, inactive objects are skipped.
            foreach (var c in (obj?.GetComponentsInParent<T>()).EmptyIfNull())
            {
                c.SetEnabled(bEnable);
            }
        }

        /// <summary>
        /// 启用/禁用自己和所有子类上的特定类型的组件
        /// </summary>
        public static void EnableComponentsInChildren<T>(this GameObject obj, bool bEnable) where T : Behaviour
        {
            // With the default argument, components on inactive children are not included.
            foreach (var c in (obj?.GetComponentsInChildren<T>()).EmptyIfNull())
            {
                c.SetEnabled(bEnable);
            }
        }

        /// <summary>
        /// Order matters: SetParent keeps the world position by default, and the local values
        /// written afterwards then place the object at the parent's origin with no rotation and
        /// unit scale.
        /// </summary>
        public static void ResetLocalPosRotScale(this GameObject go, Transform parent)
        {
            go.transform.SetParent(parent);
            go.transform.localScale = Vector3.one;
            go.transform.localRotation = Quaternion.identity;
            go.transform.localPosition = Vector3.zero;
        }
    }

    public static class IEnumerableExtension
    {
        public static IEnumerable<T> EmptyIfNull<T>(this IEnumerable<T> e)
        {
            return e ?? Enumerable.Empty<T>();
        }
    }

    public static class ICollectionExtension
    {
        public static bool IsNullOrEmpty<T>(this ICollection<T> e)
        {
            // Short-circuit evaluation reads Count only when e is not null.
            return e.IsNull() || e.Count == 0;
        }
    }

}
