namespace Valvobex.events
{
	/**
	 * 静态的消息派发处理器
	 */ 
	class SDispatcher
	{
		private static EventDispatcher _ins = new EventDispatcher();
		
		public static void addEventListener( string type, EventDispatcher.Callback listener ) 
		{
			_ins.addEventListener(type, listener);	
		}
		
		public static void addEventListener<T>( string type, EventDispatcher.Callback<T> listener ) 
		{
			_ins.addEventListener<T>(type, listener);	
		}
		
		public static void dispatchEvent(string type) 
		{
			_ins.dispatchEvent(type);
		}
		
		public static void dispatchEvent<T>(string type, T arg )
		{
			_ins.dispatchEvent<T>(type, arg);
		}
	}
}
