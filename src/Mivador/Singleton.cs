using System;
using System.Reflection;

namespace Mivador
{
    //C#泛型实现的单例模式
    public abstract class Singleton<T> where T : Singleton<T>//泛型
    {

        /// <summary>
        /// Lazily builds one instance per derived type on the first read of shared. It reflects on
        /// T's non-public parameterless constructor, then calls InitDataAfterInstance. If
        /// construction fails, the error is logged and shared returns null, and the next read tries
        /// again.
        /// </summary>
        private static T _shared;
        private static bool _init;
        public static T shared
        {
            get
            {
                if (null == _shared)
                {
                    try
                    {
                        ConstructorInfo ctor = typeof(T).GetConstructor(BindingFlags.Instance | BindingFlags.NonPublic, null, Type.EmptyTypes, null);

                        if (ctor == null)
                        {
                            Logging.LogError(typeof(T).Name + " has no private construction function required by singleton pattern!");
                        }

                        // _shared is set before InitDataAfterInstance runs, so code inside it that
                        // reads shared gets this instance rather than starting a second
                        // construction.
                        _shared = ctor.Invoke(null) as T;
                        _shared.InitDataAfterInstance();
                    }
                    catch (SystemException e)
                    {
                        Logging.LogError("There is a fatal error when creating singleton of {0} : {1}", typeof(T).Name, e.Message);
                    }
                    catch
                    {
                        Logging.LogError("There is a fatal error when creating singleton of {0}", typeof(T).Name);
                    }
                }

                if (!_init)
                {
                    _init = true;
                }

                return _shared;
            }
        }

        protected virtual void InitDataAfterInstance()
        {

        }
    }
}
