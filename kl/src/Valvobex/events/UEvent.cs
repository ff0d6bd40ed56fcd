/*
 * Static event type names plus a shared currentTarget slot; all are mutable fields, not constants.
 */
namespace Valvobex.events
{
    class UEvent
    {
        public static string CHANGED = "CHANGED";
        public static string CLOSED = "CLOSED";
        public static string DATA = "___data";
        public static EventDispatcher currentTarget = null;
    }
}
