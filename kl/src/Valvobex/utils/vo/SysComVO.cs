/*
 * Takes the text in the label's last parentheses as the port name and puts it first, so "USB
 * Serial (COM3)" gives "COM3" and shows as "COM3 USB Serial ".
 */
namespace Valvobex.utils.vo
{
	class SysComVO
	{
		private string _com;
		private string _s;
		public SysComVO(string s)
		{
			int i = s.LastIndexOf('(');
			if (i > 0)
			{
				int e = s.LastIndexOf(')');
				if (e < 0)
				{
					e = s.Length;
				}
				_com = s.Substring(i + 1, e - i - 1);
				_s = _com + " " + s.Substring(0, i);
			}
			else
			{
				_com = _s = s;
			}
		}

		public string getCom()
		{
			return _com;
		}

		public override string ToString()
		{
			return _s;
		}
	}
}
