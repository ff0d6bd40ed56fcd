namespace Valvobex.database.utils
{
	public class SqlSelectUtil:SqlBaseUtil
	{
		private string _condition = "";
		private bool _bLeft = false;

		public SqlSelectUtil (string table, string prev="") : base (table, prev)
		{
			_front = "";
			_end = " from "+table+" ";
		}

		public void clearSelect() 
		{
			_front = "";
		}

		public void clearCondition()
		{
			_condition = "";
		}

		public void select( string name, string func = "" )
		{
			if ( name != "*" ) {
				name = _prev + name;
				if ( func != "" ) {
					name = func+"("+name+")"; 
				}
			}
			if ( _front != "" ) _front += ",";
			_front += name;
		}
		
		public void setLeftBracket()
		{
			if ( _condition != "" ) _condition += " and ";
			_condition += " ( ";
			_bLeft = true;
		}
		
		public void setRightBracket()
		{
			_condition += " ) ";
		}

		public void setCondition( string name, string value, string fuhao="=", string union="and" )
		{
			name = _prev + name;
			value = "'" + escape(value) + "'";
			if (_condition != "" && !_bLeft) _condition += " "+union+" ";
			_bLeft = false;
			_condition += name + fuhao + value;
		}

		public void setCondition( string name, int value, string fuhao="=", string union="and" )
		{
			name = _prev + name;
			if (_condition != "" && !_bLeft) _condition += " "+union+" ";
			_bLeft = false;
			_condition += name + fuhao + value.ToString();
		}

		public void setCondition( string name, long value, string fuhao="=", string union="and" )
		{
			name = _prev + name;
			if (_condition != "" && !_bLeft) _condition += " "+union+" ";
			_bLeft = false;
			_condition += name + fuhao + value.ToString();
		}

		public void setCondition( string name, double value, string fuhao="=", string union="and" )
		{
			name = _prev + name;
			if (_condition != "" && !_bLeft) _condition += " "+union+" ";
			_bLeft = false;
			_condition += name + fuhao + value.ToString();
		}

		public void setCondition( string name, char value, string fuhao="=", string union="and" )
		{
			name = _prev + name;
			if (_condition != "" && !_bLeft) _condition += " "+union+" ";
			_bLeft = false;
			_condition += name + fuhao + "'" + escape(value.ToString()) + "'";
		}

		public void setLimit( int b )
		{
			_condition += " limit " + b.ToString();
		}

		public void setLimit( int b, int c ) 
		{
			_condition += " limit " + b.ToString() + "," + c.ToString();
		}

		public void setOrderBy( string key, string desc="" )
		{
			key = _prev + key;
			_condition += " ORDER BY " + key + " " + desc;
		}

		public override string getSql()
		{
			return "select " + _front + _end + (_condition != "" ? " where " : "" ) +_condition;
		}
	}
}
