// Stand-in for the Kochava tracking SDK (outside code): sends nothing; it keeps the last event it
// was asked to send, so that a test can read it.
namespace Kochava
{
    public static class Tracker
    {
        public static string lastEventName;

        public static void SendEvent(string eventName, string eventInfo) => lastEventName = eventName;
    }
}
