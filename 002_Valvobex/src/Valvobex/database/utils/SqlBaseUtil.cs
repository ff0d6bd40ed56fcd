using System;

namespace Valvobex.database.utils
{
	public class SqlBaseUtil
	{
		protected string _prev = "";
		protected string _front = "";
		protected string _end = "";


		public SqlBaseUtil (string table, string prev)
		{
			_prev = prev;
		}

		protected static string escape( string value )
		{
			return value == null ? null : value.Replace( "'", "''" );
		}

		public virtual void put( string name, string value )
		{
			
		}

		public virtual void put( string name, char value )
		{
			
		}

		public virtual void put( string name, int value )
		{
			
		}

		public virtual void put( string name, long value )
		{
			
		}

		public virtual void put( string name, double value )
		{
			
		}

		public virtual void put( string name, float value )
		{
			
		}

		public virtual string getSql()
		{
			return null;
		}
	}
}
