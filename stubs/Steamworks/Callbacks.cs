// Stand-in for Steamworks.NET: callback and call-result registrations. Without a client no callback is ever dispatched, so they only hold their handlers.
namespace Steamworks
{
    public sealed class Callback<T> where T : struct
    {
        public delegate void DispatchDelegate(T param);

        DispatchDelegate m_Func;

        public static Callback<T> Create(DispatchDelegate func)
        {
            return new Callback<T> { m_Func = func };
        }
    }

    public sealed class CallResult<T> where T : struct
    {
        public delegate void APIDispatchDelegate(T param, bool bIOFailure);

        APIDispatchDelegate m_Func;
        SteamAPICall_t m_hAPICall;

        public static CallResult<T> Create(APIDispatchDelegate func = null)
        {
            return new CallResult<T> { m_Func = func };
        }

        public void Set(SteamAPICall_t hAPICall, APIDispatchDelegate func = null)
        {
            if (func != null)
                m_Func = func;
            m_hAPICall = hAPICall;
        }
    }
}
