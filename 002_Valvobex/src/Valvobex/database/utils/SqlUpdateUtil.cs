namespace Valvobex.database.utils
{
	public class SqlUpdateUtil : SqlBaseUtil
	{
		private bool _b=false;

		private bool _bW = true;

		public SqlUpdateUtil (string table, string prev="") : base (table, prev)
		{
			_b = false;
			_bW = true;
			_front = "update `"+table+"` set ";
		}

		public override void put( string name, string value )
		{
			name = _prev + name;
			_front += (_b ? ", `" : "`") + name + "`='" + escape(value) + "' ";
			_b = true;
		}

		public override void put( string name, char value )
		{
			name = _prev + name;
			_front += (_b ? ", `" : "`") + name + "`='" + escape(value.ToString()) + "' ";
			_b = true;
		}

		public override void put( string name, int value )
		{
			name = _prev + name;
			_front += (_b ? ", `" : "`") + name + "`=" + value.ToString() + " ";
			_b = true;
		}

		public override void put( string name, long value )
		{
			name = _prev + name;
			_front += (_b ? ", `" : "`") + name + "`=" + value.ToString() + " ";
			_b = true;
		}

		public override void put( string name, double value )
		{
			name = _prev + name;
			_front += (_b ? ", `" : "`") + name + "`=" + value.ToString() + " ";
			_b = true;
		}

		public void setCondition( string key, string value )
		{
			key = _prev+key;
			_end += (_bW ? " where `" : " and `") + key + "`='" + escape(value) + "' ";
			_bW = false;
		}
		
		public void setCondition( string key, int value )
		{
			key = _prev+key;
			_end += (_bW ? " where `" : " and `") + key + "`=" + value.ToString() + " ";
			_bW = false;
		}
		
		public void setCondition( string key, char value )
		{
			key = _prev+key;
			_end += (_bW ? " where `" : " and `") + key + "`='" + escape(value.ToString()) + "' ";
			_bW = false;
		}
		
		public void setCondition( string key, long value )
		{
			key = _prev+key;
			_end += (_bW ? " where `" : " and `") + key + "`=" + value.ToString() + " ";
			_bW = false;
		}
		
		public void setCondition( string key, double value )
		{
			key = _prev+key;
			_end += (_bW ? " where `" : " and `") + key + "`=" + value.ToString() + " ";
			_bW = false;
		}

		public override string getSql()
		{
			return _front+_end;
		}
	}
}
