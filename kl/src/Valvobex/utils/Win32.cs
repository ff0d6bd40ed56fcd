using System;
using System.Runtime.InteropServices;

namespace Valvobex.utils
{
  class Win32
  {
    [DllImport("user32.dll")]
    public static extern bool SetForegroundWindow(IntPtr hWnd);
  }
}
