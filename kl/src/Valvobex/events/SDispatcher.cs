/*
 * Static facade that forwards every listener registration and dispatch to one shared
 * EventDispatcher instance. All callers therefore share a single listener registry.
 */
namespace Valvobex.events
{
    class SDispatcher
    {
        private static EventDispatcher _ins = new EventDispatcher();
        public static void addEventListener(string type, EventDispatcher.Callback listener)
        { _ins.addEventListener(type, listener); }
        public static void addEventListener<T>(string type, EventDispatcher.Callback<T> listener)
        { _ins.addEventListener(type, listener); }
        public static void removeEventListener(string type, EventDispatcher.Callback listener)
        { _ins.removeEventListener(type, listener); }
        public static void dispatchEvent(string type) { _ins.dispatchEvent(type); }
        public static void dispatchEvent<T>(string type, T arg) { _ins.dispatchEvent(type, arg); }
    }
}
