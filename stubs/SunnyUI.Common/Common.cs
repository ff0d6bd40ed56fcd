// Stand-in for SunnyUI.Common (SunnyUI control library), which no package registry here serves:
// the shared enums and the form-centring extension that this project uses.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Sunny.UI
{
    public enum UIStyle
    {
        Blue, Green, Red, LayuiRed
    }

    [Flags]
    public enum UICornerRadiusSides
    {
        None = 0, LeftTop = 1, RightTop = 2, RightBottom = 4, LeftBottom = 8
    }

    public enum UIDropDownStyle
    {
        DropDown, DropDownList
    }

    public static class FormExtension
    {
        public static void SetToTheCenterOfParent(this Form form)
        {
            Rectangle r = form.Owner != null ? form.Owner.Bounds : Screen.FromControl(form).WorkingArea;
            form.StartPosition = FormStartPosition.Manual;
            form.Location = new Point(r.X + (r.Width - form.Width) / 2, r.Y + (r.Height - form.Height) / 2);
        }
    }
}
