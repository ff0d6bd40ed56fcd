using System.Windows.Forms;

namespace Valvobex.components.ui
{
	/**
	 * 线程
	 */
	public class UIThread
	{
		public delegate void Callback(object o);

		static private Control _c;

		static public void init( Control c ) 
		{
			_c = c;
		}

		static public void call( Callback callback, object param )
		{
			if ( _c == null || callback == null ) return;
			_c.Invoke( callback, new object[]{param} );
		}
	}
}
