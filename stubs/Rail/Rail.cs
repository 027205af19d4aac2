// Stand-in for the WeGame Rail SDK: no Rail client runs here, so the SDK is not initialized, its factory is null and no event ever arrives.
namespace rail
{
    public enum RAILEventID
    {
        kRailEventSessionTicketGetSessionTicket,
    }

    public class EventBase
    {
    }

    public class RailSessionTicket
    {
        public string ticket;
    }

    public class AcquireSessionTicketResponse : EventBase
    {
        public RailSessionTicket session_ticket;
    }

    public delegate void RailEventCallBackHandler(RAILEventID event_id, EventBase data);

    // No event ever arrives, so a handler registered is not kept.
    public class RailCallBackHelper
    {
        static RailCallBackHelper instance;

        public static RailCallBackHelper Instance
        {
            get { return instance ??= new RailCallBackHelper(); }
        }

        public void RegisterCallback(RAILEventID event_id, RailEventCallBackHandler handler)
        {
        }
    }

    public interface IRailPlayer
    {
        void GetPlayerName(ref string name);
        void AsyncAcquireSessionTicket(string user_data);
    }

    public interface IRailFactory
    {
        IRailPlayer RailPlayer();
    }

    public static class rail_api
    {
        public static IRailFactory RailFactory()
        {
            return null;
        }
    }
}
