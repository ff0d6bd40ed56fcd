using System;

namespace Valvobex.geom.hash
{
	public abstract class IIterator
	{
		public Object Key;
		public Object Value;

		// Abstract Methods:
		public abstract Boolean MoveNext();
	}
}
