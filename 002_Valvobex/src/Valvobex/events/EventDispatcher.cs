using System;
using System.Collections;
using Valvobex.geom.hash;

namespace Valvobex.events
{
	public class EventDispatcher
	{
		public delegate void Callback();
		public delegate void Callback<T>( T arg );
		public delegate void Callback<T1,T2>( T1 arg1, T2 arg2 );
		public delegate void Callback<T1,T2,T3>( T1 arg1, T2 arg2, T3 arg3 );
		
		private Hashtable _dict = new Hashtable();

		public virtual void addEventListener( String type, Callback listener ) 
		{
			Hash map = null;
			if ( _dict.Contains(type) ) 
			{
				map = _dict[type] as Hash;
			} 
			else 
			{
				map = new Hash();
				_dict.Add( type, map );
			}
			map.Add( listener, listener );
		}
		
		public virtual void addEventListener<T>( String type, Callback<T> listener ) 
		{
			Hash map = null;
			if ( _dict.Contains(type) ) 
			{
				map = _dict[type] as Hash;
			} 
			else 
			{
				map = new Hash();
				_dict.Add( type, map );
			}
			map.Add( listener, listener );
		}
		
		public virtual void addEventListener<T1,T2>( String type, Callback<T1,T2> listener ) 
		{
			Hash map = null;
			if ( _dict.Contains(type) ) 
			{
				map = _dict[type] as Hash;
			} 
			else 
			{
				map = new Hash();
				_dict.Add( type, map );
			}
			map.Add( listener, listener );
		}
		
		public virtual void addEventListener<T1,T2,T3>( String type, Callback<T1,T2,T3> listener ) 
		{
			Hash map = null;
			if ( _dict.Contains(type) ) 
			{
				map = _dict[type] as Hash;
			} 
			else 
			{
				map = new Hash();
				_dict.Add( type, map );
			}
			map.Add( listener, listener );
		}
		
		public virtual void dispatchEvent( String type ) 
		{
			Hash map = null;
			UEvent.currentTarget = this;
			if ( (map = _dict[type] as Hash) != null ) 
			{
				IIterator it = map.Iterator;
				while ( it.MoveNext() ) {
					(it.Value as Callback)();
				}
			}
			UEvent.currentTarget = null;
		}
		
		public virtual void dispatchEvent<T>( String type, T arg ) 
		{
			Hash map = null;
			UEvent.currentTarget = this;
			if ( (map = _dict[type] as Hash) != null ) 
			{
				IIterator it = map.Iterator;
				while ( it.MoveNext() ) {
					(it.Value as Callback<T>)(arg);
				}
			}
			UEvent.currentTarget = null;
		}
		
		public virtual void dispatchEvent<T1,T2>( String type, T1 arg1, T2 arg2 ) 
		{
			Hash map = null;
			UEvent.currentTarget = this;
			if ( (map = _dict[type] as Hash) != null ) 
			{
				IIterator it = map.Iterator;
				while ( it.MoveNext() ) {
					(it.Value as Callback<T1,T2>)(arg1,arg2);
				}
			}
			UEvent.currentTarget = null;
		}
		
		public virtual void dispatchEvent<T1,T2,T3>( String type, T1 arg1, T2 arg2, T3 arg3 ) 
		{
			Hash map = null;
			UEvent.currentTarget = this;
			if ( (map = _dict[type] as Hash) != null ) 
			{
				IIterator it = map.Iterator;
				while ( it.MoveNext() ) {
					(it.Value as Callback<T1,T2,T3>)(arg1,arg2,arg3);
				}
			}
			UEvent.currentTarget = null;
		}
		
		// 是否存在某个侦听
		public virtual Boolean hasEventListener(String type) 
		{
			return _dict.Contains(type);
		}
		
		public virtual Boolean hasEventListener(String type, Callback listener) 
		{
			Hash map = null;
			if ( (map = _dict[type] as Hash) != null ) 
			{
				return map.Contains( listener );
			}
			return false;
		}
		
		public virtual Boolean hasEventListener<T>(String type, Callback<T> listener) 
		{
			Hash map = null;
			if ( (map = _dict[type] as Hash) != null ) 
			{
				return map.Contains( listener );
			}
			return false;
		}
		
		public virtual Boolean hasEventListener<T1,T2>(String type, Callback<T1,T2> listener) 
		{
			Hash map = null;
			if ( (map = _dict[type] as Hash) != null ) 
			{
				return map.Contains( listener );
			}
			return false;
		}
		
		public virtual Boolean hasEventListener<T1,T2,T3>(String type, Callback<T1,T2,T3> listener) 
		{
			Hash map = null;
			if ( (map = _dict[type] as Hash) != null ) 
			{
				return map.Contains( listener );
			}
			return false;
		}
		
		public virtual void removeEventListener( String type, Callback listener ) 
		{
			Hash map = null;
			if ( (map = _dict[type] as Hash) != null ) 
			{
				map.Remove(listener);
			}
		}
		
		public virtual void removeEventListener<T>( String type, Callback<T> listener ) 
		{
			Hash map = null;
			if ( (map = _dict[type] as Hash) != null ) 
			{
				map.Remove(listener);
			}
		}
		
		public virtual void removeEventListener<T1,T2>( String type, Callback<T1,T2> listener ) 
		{
			Hash map = null;
			if ( (map = _dict[type] as Hash) != null ) 
			{
				map.Remove(listener);
			}
		}
		
		public virtual void removeEventListener<T1,T2,T3>( String type, Callback<T1,T2,T3> listener ) 
		{
			Hash map = null;
			if ( (map = _dict[type] as Hash) != null ) 
			{
				map.Remove(listener);
			}
		}
		
		public virtual void removeAllEventListener() {
			Hash map = null;
			foreach ( DictionaryEntry de in _dict ) 
			{
				map = de.Value as Hash;
				if ( map != null ) 
				{
					map.Clear();
				}
			}
			_dict.Clear();
		}
	}
}
