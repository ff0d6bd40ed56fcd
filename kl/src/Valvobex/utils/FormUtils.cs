/*
 * Imports the user32 ShowScrollBar call and provides hideTabPageHead, which sets a tab page's
 * Region to a rectangle built from its own bounds.
 */
using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace Valvobex.utils
{
  public class FormUtils
  {
    [DllImport("user32.dll", CharSet = CharSet.Auto)]
    public static extern int ShowScrollBar(IntPtr hWnd, int bar, int show);

    public static void hideTabPageHead(TabPage tabPage)
    {
      tabPage.Region = new System.Drawing.Region(new System.Drawing.RectangleF(tabPage.Left, tabPage.Top, tabPage.Width, tabPage.Height));
    }
  }
}
