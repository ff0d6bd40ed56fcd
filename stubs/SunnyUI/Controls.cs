// Stand-in for the SunnyUI control library, which no package registry here serves: each control is
// the nearest WinForms control; visual-only properties are stored and ignored.
using System;
using System.Drawing;
using System.Net;
using System.Windows.Forms;

namespace Sunny.UI
{
    public class UIForm : Form
    {
        private bool _stretch, _title = true, _allowTitle = true;

        public UIForm()
        {
            UpdateBorder();
        }

        public bool ShowDragStretch { get => _stretch; set { _stretch = value; UpdateBorder(); } }
        public bool ShowTitle { get => _title; set { _title = value; UpdateBorder(); } }
        public bool AllowShowTitle { get => _allowTitle; set { _allowTitle = value; UpdateBorder(); } }
        /// <summary>
        /// This stub only stores ShowRadius and ShowShadow, whereas SunnyUI's UIForm uses them to
        /// draw rounded corners and a shadow.
        /// </summary>
        public bool ShowRadius { get; set; }
        public bool ShowShadow { get; set; }
        public bool ShowTitleIcon { get; set; }
        public Rectangle ZoomScaleRect { get; set; }

        private void UpdateBorder()
        {
            FormBorderStyle = !(_title && _allowTitle) ? FormBorderStyle.None
                : _stretch ? FormBorderStyle.Sizable : FormBorderStyle.FixedSingle;
        }
    }

    public class UIUserControl : UserControl
    {
        public ContentAlignment TextAlignment { get; set; }
        public Rectangle ZoomScaleRect { get; set; }
    }

    public class UIButton : Button
    {
        public UIStyle Style { get; set; }
        public Font TipsFont { get; set; }
        public Rectangle ZoomScaleRect { get; set; }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            // Mono leaves out the text of a button lower than its font and 4 px margins; draw it then.
            if (Height - 8 < Font.Height)
            {
                TextRenderer.DrawText(e.Graphics, Text, Font, ClientRectangle, Enabled ? ForeColor : SystemColors.GrayText,
                    TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.SingleLine);
            }
        }
    }

    public class UIComboBox : ComboBox
    {
        public new UIDropDownStyle DropDownStyle
        {
            get => base.DropDownStyle == ComboBoxStyle.DropDownList ? UIDropDownStyle.DropDownList : UIDropDownStyle.DropDown;
            set => base.DropDownStyle = value == UIDropDownStyle.DropDownList ? ComboBoxStyle.DropDownList : ComboBoxStyle.DropDown;
        }
        public bool DropDownAutoWidth { get; set; }
        public Color FillColor { get; set; }
        public Color FillColor2 { get; set; }
        public UICornerRadiusSides RadiusSides { get; set; }
        public ToolStripStatusLabelBorderSides RectSides { get; set; }
        public ContentAlignment TextAlignment { get; set; }
        /// <summary>
        /// This stub keeps Watermark but never draws it, whereas SunnyUI shows it as placeholder
        /// text while the box is empty.
        /// </summary>
        public string Watermark { get; set; }
        public Rectangle ZoomScaleRect { get; set; }
    }

    public class UITextBox : TextBox
    {
        public enum UIEditType
        {
            String, Integer
        }

        public UIEditType Type { get; set; }
        public double Minimum { get; set; }
        public double Maximum { get; set; } = int.MaxValue;
        public bool ShowText { get; set; }
        public ContentAlignment TextAlignment { get; set; }
        public string Watermark { get; set; }
        public UIStyle Style { get; set; }
        public Rectangle ZoomScaleRect { get; set; }

        public int IntValue
        {
            get => int.TryParse(Text, out int v) ? v : 0;
            set => Text = value.ToString();
        }

        public double DoubleValue
        {
            get => double.TryParse(Text, out double v) ? v : 0;
            set => Text = value.ToString();
        }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            char c = e.KeyChar;
            if (Type == UIEditType.Integer && !char.IsControl(c) && !char.IsDigit(c) && c != '-')
            {
                e.Handled = true;
            }
            base.OnKeyPress(e);
        }
    }

    public class UIIPTextBox : TextBox
    {
        public IPAddress Value
        {
            get => IPAddress.TryParse(Text.Trim(), out IPAddress a) ? a : null;
            set
            {
                if (value != null)
                {
                    Text = value.ToString();
                }
            }
        }
        public bool ShowText { get; set; }
        public ContentAlignment TextAlignment { get; set; }
        public Rectangle ZoomScaleRect { get; set; }
    }

    public class UILabel : Label
    {
        public Rectangle ZoomScaleRect { get; set; }
    }

    public class UILinkLabel : LinkLabel
    {
        public Rectangle ZoomScaleRect { get; set; }
    }

    public class UICheckBox : CheckBox
    {
        public UIStyle Style { get; set; }
        public int ImageSize { get; set; }
        public Rectangle ZoomScaleRect { get; set; }
        public new Padding Padding { get; set; }
    }

    public class UIRadioButton : RadioButton
    {
        public UIRadioButton()
        {
            AutoCheck = false;
        }

        public int GroupIndex { get; set; }
        public int ImageInterval { get; set; }
        public int ImageSize { get; set; }
        public Rectangle ZoomScaleRect { get; set; }
        public new Padding Padding { get; set; }

        protected override void OnClick(EventArgs e)
        {
            // Mono toggles a radio with AutoCheck off on click, so only pass the click on when unchecked.
            if (!Checked)
            {
                base.OnClick(e);
            }
            Checked = true;
        }

        protected override void OnCheckedChanged(EventArgs e)
        {
            base.OnCheckedChanged(e);
            if (Checked && Parent != null)
            {
                foreach (Control c in Parent.Controls)
                {
                    if (c != this && c is UIRadioButton r && r.GroupIndex == GroupIndex)
                    {
                        r.Checked = false;
                    }
                }
            }
        }
    }

    public class UIRichTextBox : RichTextBox
    {
        public Color FillColor { get; set; }
        public bool ShowText { get; set; }
        public ContentAlignment TextAlignment { get; set; }
        public UICornerRadiusSides RadiusSides { get; set; }
        public ToolStripStatusLabelBorderSides RectSides { get; set; }
        public Rectangle ZoomScaleRect { get; set; }
    }

    public class UIGroupBox : GroupBox
    {
        public bool StyleCustomMode { get; set; }
        public ContentAlignment TextAlignment { get; set; }
        public int TitleTop { get; set; }
        public Rectangle ZoomScaleRect { get; set; }
    }

    public class UIPanel : Panel
    {
        public UIStyle Style { get; set; }
        public Color RectColor { get; set; }
        public ToolStripStatusLabelBorderSides RectSides { get; set; }
        public UICornerRadiusSides RadiusSides { get; set; }
        public int Radius { get; set; }
        public ContentAlignment TextAlignment { get; set; }
        public Rectangle ZoomScaleRect { get; set; }
    }

    public class UILine : Control
    {
        public enum LineDirection
        {
            Horizontal, Vertical
        }

        public UILine()
        {
            SetStyle(ControlStyles.SupportsTransparentBackColor | ControlStyles.ResizeRedraw, true);
        }

        public LineDirection Direction { get; set; }
        public int LineCapSize { get; set; }
        public int Radius { get; set; }
        public Rectangle ZoomScaleRect { get; set; }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            using (Pen p = new Pen(ForeColor))
            {
                if (Direction == LineDirection.Vertical)
                {
                    e.Graphics.DrawLine(p, Width / 2, 0, Width / 2, Height);
                }
                else
                {
                    e.Graphics.DrawLine(p, 0, Height / 2, Width, Height / 2);
                }
            }
        }
    }

    public class UIImageButton : PictureBox
    {
        public Image ImageHover { get; set; }
        public Image ImagePress { get; set; }
        public Image ImageSelected { get; set; }
        public Image ImageDisabled { get; set; }
        public Rectangle ZoomScaleRect { get; set; }
    }

    public class UIContextMenuStrip : ContextMenuStrip
    {
        public Rectangle ZoomScaleRect { get; set; }
    }

    public class UIScrollBar : VScrollBar
    {
        public UIScrollBar()
        {
            // A scroll bar reaches Maximum - LargeChange (10) + 1, so the user can reach 100.
            Maximum = 109;
        }

        public new int Value
        {
            get => base.Value;
            set => base.Value = Math.Max(0, Math.Min(100, value));
        }
        public Rectangle ZoomScaleRect { get; set; }
    }
}
