// Stand-in for Steamworks.NET: callback and call-result registrations. Without a client no callback is ever dispatched, so a handler given is not kept.
namespace Steamworks
{
    public sealed class Callback<T> where T : struct
    {
        public delegate void DispatchDelegate(T param);

        public static Callback<T> Create(DispatchDelegate func)
        {
            return new Callback<T>();
        }
    }

    public sealed class CallResult<T> where T : struct
    {
        public delegate void APIDispatchDelegate(T param, bool bIOFailure);

        public static CallResult<T> Create(APIDispatchDelegate func = null)
        {
            return new CallResult<T>();
        }

        public void Set(SteamAPICall_t hAPICall, APIDispatchDelegate func = null)
        {
        }
    }
}
