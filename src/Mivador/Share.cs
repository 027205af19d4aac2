using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

namespace Mivador
{
    /// <summary>
    /// Lazily creates shared instances like Singleton&lt;T&gt;, but also by name. A null or empty
    /// name returns one unnamed instance, and any other name gets its own instance cached in a
    /// static dictionary. Each instance comes from T's non-public parameterless constructor,
    /// followed by InitDataAfterInstance.
    /// </summary>
    public abstract class Share<T> where T : Share<T>
    {
        private static Dictionary<string, T> dict = new Dictionary<string, T>();
        private static T _shared2 = default;

        private static T CreateInstance()
        {
            T instance = default;
            try
            {
                ConstructorInfo ctor = typeof(T).GetConstructor(BindingFlags.Instance | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
                if (ctor == null)
                {
                    Logging.LogError(typeof(T).Name + " has no private construction function required by singleton pattern!");
                }
                instance = ctor.Invoke(null) as T;
                instance.InitDataAfterInstance();
            }
            catch (SystemException e)
            {
                Logging.LogError("There is a fatal error when creating singleton of {0} : {1}", typeof(T).Name, e.Message);
            }
            catch
            {
                Logging.LogError("There is a fatal error when creating singleton of {0}", typeof(T).Name);
            }

            return instance;
        }


        /// <summary>
        /// Although it is an instance method, it only edits the static dictionary, and the unnamed
        /// instance cannot be removed this way.
        /// </summary>
        public void RemoveInstance(string name)
        {
            if (string.IsNullOrEmpty(name))
            {
                return;
            }

            if (dict.ContainsKey(name))
            {
                dict.Remove(name);
            }
        }

        public static T Instance(string name = null)
        {
            T instance = default;
            if (string.IsNullOrEmpty(name))
            {
                if (null == _shared2)
                {
                    _shared2 = CreateInstance();
                }
                instance = _shared2;
            }
            else
            {
                dict.TryGetValue(name, out instance);
                // A null cached by a failed creation is retried on the next call, because
                // TryGetValue then yields null. The unnamed path retries the same way.
                if (null == instance)
                {
                    instance = CreateInstance();
                    dict[name] = instance;
                }
            }

            return instance;
        }
        public static T shared
        {
            get
            {
                // The empty string takes the unnamed path.
                return Instance("");
            }

        }

        protected virtual void InitDataAfterInstance()
        {

        }
    }
}
