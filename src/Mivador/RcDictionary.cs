/*
 * Reference-counted map in which each entry pairs a value with an Rcbool counter. Values go in
 * through the indexer or AddWithoutIncreasingReferenceCount, and neither touches the counter, so
 * callers pair IncreaseReferenceCount with DecreaseReferenceCount. A decrease that leaves the
 * count at zero or below fires OnRemove and drops the entry. ForceClearAll fires OnRemove for
 * every entry before emptying the map.
 */
using System;
using System.Collections.Generic;
using System.Reflection;

namespace Mivador
{
    public class RcDictionary<TKey, TValue>
    {
        /// <summary>
        /// A new entry starts at count 0.
        /// </summary>
        public class InternalClass
        {
            public TValue value = default;
            public Rcbool Counter = new Rcbool();
        }

        protected Dictionary<TKey, InternalClass> _Dict = new Dictionary<TKey, InternalClass>();

        /// <summary>
        /// Decides whether re-adding an existing key without OVERWRITE counts as success.
        /// </summary>
        protected Func<TValue, TValue, bool> EqualFunc = default(Func<TValue, TValue, bool>);

        /// <summary>
        /// Receives the key and value whenever an entry is dropped or replaced.
        /// </summary>
        protected Action<TKey, TValue> OnRemove = default(Action<TKey, TValue>);

        public RcDictionary(Func<TValue, TValue, bool> equals = default(Func<TValue, TValue, bool>), Action<TKey, TValue> OnRemoveDelegate = default(Action<TKey, TValue>))
        {
            // Null arguments fall back to the virtual defaults, so after construction neither
            // delegate is null.
            EqualFunc = equals ?? DefaultEquals;
            OnRemove = OnRemoveDelegate ?? DefaultOnRemoveDelegate;
        }

        /// <summary>
        /// Copies only keys and values; reference counts are left behind.
        /// </summary>
        static public implicit operator Dictionary<TKey, TValue>(RcDictionary<TKey, TValue> obj)
        {
            Dictionary<TKey, TValue> dict = new Dictionary<TKey, TValue>();

            foreach (var t in obj._Dict)
            {
                dict[t.Key] = t.Value.value;
            }

            return dict;
        }

        public virtual TValue this[TKey key]
        {
            set
            {
                // The setter never overwrites. Assigning an unequal value to an existing key logs
                // a warning and keeps the old value, and assigning null is ignored.
                this.AddWithoutIncreasingReferenceCount(key, value, RcDictionary_ADDOPTIONS.NOT_OVERWRITE);
            }
            get
            {
                InternalClass c = default(InternalClass);
                _Dict.TryGetValue(key, out c);
                if (c != null)
                {
                    return c.value;
                }
                return default(TValue);
            }
        }

        protected virtual bool DefaultEquals(TValue value, TValue value2)
        {
            // Looks up a public Equals(TValue) overload by reflection on every call and invokes
            // it; otherwise it falls back to object.Equals.
            var method = typeof(TValue).GetMethod("Equals", new Type[] { typeof(TValue) });
            if (method != null && method.ReturnType == typeof(bool))
            {
                return (bool)method.Invoke(value, new object[] { value2 });
            }
            else
            {
                return value.Equals(value2);
            }
        }


        /// <summary>
        /// Add Element into Dictionary, if the key exists with a different value, it will return false.
        /// 【WARNING】 ：That reference count operation is invalid.
        /// </summary>
        virtual public bool AddWithoutIncreasingReferenceCount(TKey key, TValue value, RcDictionary_ADDOPTIONS option = RcDictionary_ADDOPTIONS.NOT_OVERWRITE)
        {
            // For a value-type TValue this comparison is always false, so nothing is rejected.
            if (value == null)
            {
                return false;
            }

            bool ok = true;
            InternalClass oldVal = null;

            _Dict.TryGetValue(key, out oldVal);
            // New key or OVERWRITE: any old entry is reported to OnRemove first, then replaced by
            // a fresh entry. For example, an entry at count 3 that is overwritten restarts at 0.
            if (oldVal == null || option == RcDictionary_ADDOPTIONS.OVERWRITE)
            {
                if (oldVal != null)
                {
                    if (oldVal.value != null && OnRemove != null)
                    {
                        OnRemove(key, oldVal.value);
                    }
                }

                var newVal = new InternalClass();
                newVal.value = value;
                _Dict[key] = newVal;
            }
            else if (EqualFunc == null ||
                     EqualFunc(value, oldVal.value) == false)
            {
                ok = false;
                Logging.LogWarning("RcDictionary can not add an existing key '{0}' !", key);
            }
            return ok;
        }

        virtual public bool ContainsKey(TKey key)
        {
            return _Dict.ContainsKey(key);
        }

        /// <summary>
        /// Returns 0 both for a missing key and for a key that was added but never increased.
        /// </summary>
        virtual public int ReferenceCount(TKey key)
        {
            int ret = 0;

            InternalClass val = null;
            if (_Dict.TryGetValue(key, out val))
            {
                ret = val.Counter.Counter;
            }

            return ret;
        }



        /// <summary>
        /// A missing key is a no-op, so increases made before the add are lost.
        /// </summary>
        virtual public void IncreaseReferenceCount(TKey key)
        {
            InternalClass val = null;
            if (_Dict.TryGetValue(key, out val))
            {
                val.Counter.IncreaseCount();
            }
        }

        virtual public void DecreaseReferenceCount(TKey key)
        {
            InternalClass val = null;
            _Dict.TryGetValue(key, out val);
            if (null != val)
            {
                val.Counter.DecreaseCount();

                // The implicit bool is Counter > 0. Example: increase twice (2), then decrease to
                // 1 and the entry stays, decrease again to 0 and it is removed. A key that was
                // never increased goes on its first decrease (-1).
                if (!val.Counter)
                {

                    if (OnRemove != null)
                    {
                        OnRemove(key, val.value);
                    }

                    _Dict.Remove(key);
                }
            }
        }


        virtual public void ForceClearAll()
        {

            // OnRemove must not add or remove entries here, since _Dict is being enumerated.
            foreach (var item in _Dict)
            {
                if (OnRemove != null)
                {
                    OnRemove(item.Key, item.Value.value);
                }
            }

            _Dict.Clear();
        }

        protected virtual void DefaultOnRemoveDelegate(TKey key, TValue value)
        {

        }
    }

}
