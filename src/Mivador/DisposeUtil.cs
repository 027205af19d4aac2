/*
 * Runs the OnDispose callback when disposed, for example at the end of a using block. Exceptions
 * it throws are swallowed, and every Dispose call runs it again.
 */
using System;

namespace Mivador
{
    public class DisposeUtil : IDisposable
    {
        public Action OnDispose;

        public DisposeUtil()
        {

        }

        public DisposeUtil(Action action)
        {
            OnDispose += action;
        }

        public void Dispose()
        {
            try
            {
                OnDispose?.Invoke();
            }
            catch { }
        }
    }
}
