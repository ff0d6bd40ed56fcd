using System;

namespace Valvobex.events
{
	class UEvent
	{
		public static String CHANGED = "CHANGED";
		
		public static EventDispatcher currentTarget = null;
	}
}
