/*
 * Static helpers that read visual scripting ports using one notion of a missing value. HasNoValue
 * is the shared test, used here and by the nodes above. GetValue returns null for a missing
 * reference. GetComponent falls back to the graph's own GameObject when the port is empty.
 */
using System;
using Mivador;
using UnityEngine;
using Mivador.Unit;
using Unity.VisualScripting;

namespace Mivador
{
    public class BoltUtil
    {
        public static Troop GetTroop(Flow flow, ValueInput v) => GetComponent<Troop>(flow, v, true, true);
        public static TroopUnit GetTroopUnit(Flow flow, ValueInput v) => GetComponent<TroopUnit>(flow, v, true, true);

        public static T GetValue<T>(Flow flow, ValueInput v) where T : class
        {
            if (HasNoValue(flow, v)) return null;
            return flow.GetValue<T>(v);
        }

        /// <summary>
        /// On the graph's own object, lookup goes to the object itself, then to its children if
        /// searchChildren is set, then to its parents if searchParent is set. Any exception during
        /// lookup or conversion is swallowed, so the caller gets null instead of an error.
        /// </summary>
        public static T GetComponent<T>(Flow flow, ValueInput v, bool searchChildren = false, bool searchParent = false) where T : MonoBehaviour
        {
            T _com = default(T);

            try
            {
                if (HasNoValue(flow, v))
                {
                    _com = flow?.stack?.self?.GetComponent<T>();

                    if (_com == null && searchChildren) _com = flow?.stack?.self?.GetComponentInChildren<T>();
                    if (_com == null && searchParent) _com = flow?.stack?.self?.GetComponentInParent<T>();
                }
                else
                {
                    _com = flow.GetValue<T>(v);
                }
            }
            catch
            {

            }

            return _com;
        }

        /// <summary>
        /// 不要使用<see cref="Flow.IsAssigned(ValueInput)"/>， 无法获取控制值
        /// </summary>
        /// <param name="flow"></param>
        /// <param name="input"></param>
        /// <returns></returns>
        public static bool HasNoValue(Flow flow, ValueInput input)
        {
            object obj = null;

            // An unconnected port counts as empty when it has no default value. A connected port
            // is evaluated, so values computed by other nodes are seen.
            if (input.connection == null)
            {
                if (!flow.TryGetDefaultValue(input, out obj))
                    return true;
            }
            else
                //获取控制节点   
                //https://forum.unity.com/threads/bolt-clashing-visualscripting.959879/
                obj = flow.GetValue(input);

            // Unity objects are compared through their own equality, so a destroyed object counts
            // as empty even though its reference is not null.
            bool _isNull = true;

            //需为引擎内类型 "is not UnityEngine.Object" 1.8.0版本旧写法
            //此写法会导致在C# Object与 Null 比较， 因为C#已经无法获得真正的 null对象， 而 UnityEngine.Object 重写了 == null 方法 ,以此判定是否为销毁对象
            if (obj is UnityEngine.Object) _isNull = (UnityEngine.Object)obj == null;
            else _isNull = obj == null;
            return _isNull;
        }
    }
}
