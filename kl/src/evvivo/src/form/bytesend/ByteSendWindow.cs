/*
 * Keeps up to 100 rows of text that the user can send through an ISendServer, each row with
 * select, hex, comment and delay fields stored in a JSON store. On load, the designer's template
 * row controls are removed from the scroll panel, and a 20 ms timer builds one real row per tick,
 * copying size, font, anchor and X position from those templates and filling values from the
 * stored keys "_0" to "_99". Once row 99 exists, a background thread starts that saves edits after
 * a quiet gap and, while looping is on, sends each selected row in turn and then waits that row's
 * delay. Each row's buttons carry the row index in Name, and moving a row swaps list entries,
 * panels, colours and names so that the index stays correct.
 */
using Valvobex;
using Valvobex.utils;
using Valvobex.utils.json;
using evvivo.src.conf;
using evvivo.src.conf.save;
using evvivo.src.form.filesend;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

namespace evvivo.src.form.bytesend
{
    public class ByteSendWindow : Sunny.UI.UIForm
    {
        /// <summary>
        /// Rows in display order; entry i matches _listPanel[i] and the Name of row i's buttons.
        /// </summary>
        private List<LineItem> _list = new List<LineItem>();
        /// <summary>
        /// Tall inner panel holding all row panels; scrolling moves it up and down inside `panel`.
        /// </summary>
        private Sunny.UI.UIPanel _panel;
        private List<Sunny.UI.UIPanel> _listPanel = new List<Sunny.UI.UIPanel>();
        /// <summary>
        /// Store that rows load from and save into, under the keys "_" + index.
        /// </summary>
        private JsonSaver _js;

        /// <summary>
        /// Tick of the last edit or manual send; long.MaxValue means no save is pending. cycleSend
        /// compares against it and resets it.
        /// </summary>
        private long _lastChangeTime = long.MaxValue;

        /// <summary>
        /// Set by the loop check box and cleared when the window closes; read by the background
        /// thread.
        /// </summary>
        private bool _isCycle;
        /// <summary>
        /// Runs cycleSend; it is started once, after the timer has built the last row.
        /// </summary>
        private Thread _thead;
        private ISendServer _isend;

        private IContainer components;
        private Sunny.UI.UICheckBox cb1;
        private Sunny.UI.UITextBox txtsend;
        private Sunny.UI.UITextBox txtzhushi;
        private Sunny.UI.UIButton btn1;
        private Sunny.UI.UIButton btnup;
        private Sunny.UI.UIButton btndown;
        private Sunny.UI.UIPanel panel;
        private Sunny.UI.UILabel uiLabel1;
        private Sunny.UI.UILabel uiLabel3;
        private Sunny.UI.UILabel uiLabel4;
        private Sunny.UI.UIScrollBar scrollbar;
        private Sunny.UI.UITextBox ty;
        private Sunny.UI.UILabel uiLabel5;
        private Sunny.UI.UICheckBox uiCheckBox1;
        private Sunny.UI.UILabel uiLabel6;
        private Sunny.UI.UICheckBox uiCheckBox2;
        private System.Windows.Forms.Timer timer1;

        public ISendServer isend
        {
            get
            {
                return _isend;
            }
            set
            {
                _isend = value;
            }
        }

        /// <summary>
        /// Count of rows built so far by timer1_Tick, which is also the index of the next row to
        /// build.
        /// </summary>
        int _index = 0;
        public ByteSendWindow()
        {
            InitializeComponent();
        }

        private void ByteSendWindow_Load(object sender, EventArgs e)
        {
            _js = DataConfig.bytesFile;
            base.SetStyle(ControlStyles.UserPaint, true);
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            UpdateStyles();
            _panel=new Sunny.UI.UIPanel();
            WindowUtils.setDoubleBuff(_panel);
            _panel.Location = new Point(0, 0);
            panel.Controls.Add(_panel);
            _panel.RectSides = panel.RectSides;
            _panel.RadiusSides = panel.RadiusSides;
            _panel.Anchor = panel.Anchor;
            _panel.RectColor = Color.Transparent;
            _panel.Width = panel.Width;
            _panel.Height = panel.Height;
            // The template controls only supply size, font, anchor and X position for the rows
            // built later, so they are taken out of the visible panel.
            panel.Controls.Remove(cb1);
            panel.Controls.Remove(txtsend);
            panel.Controls.Remove(txtzhushi);
            panel.Controls.Remove(btn1);
            panel.Controls.Remove(btndown);
            panel.Controls.Remove(btnup);
            panel.Controls.Remove(ty);
            panel.Controls.Remove(uiCheckBox1);
            timer1.Start();
            // 100 rows of 28 pixels give 2800, plus 2; this height must exceed panel's height or
            // scrolling does nothing.
            _panel.Height = 2700 + 100 + 2;
            panel.MouseWheel += Panel_MouseWheel;
            // Created here but started only once all 100 rows exist, because cycleSend indexes
            // _list[0] through _list[99].
            _thead = new Thread(cycleSend) { IsBackground = true };
            // The designer text is Chinese, so only the English case needs relabelling at load.
            if (!DataConfig.isChina)
            {
                changeLan();
            }
        }


        /// <summary>
        /// Rows not yet built take their button text from DataConfig.isChina in timer1_Tick; this
        /// updates only the labels, the title and the rows that already exist.
        /// </summary>
        public void changeLan()
        {
            if (DataConfig.isChina)
            {
                this.uiLabel6.Text = "选择";
                this.uiCheckBox2.Text = "循环发送字符串";
                this.uiLabel3.Text = "注释";
                this.uiLabel5.Text = "延迟(ms)";
                this.uiLabel4.Text = "顺序";
                int a = _list.Count;
                for (int i = 0; i < a; i++)
                {
                    _list[i].btnSend.Text = "发送";
                }
                this.Text = "自定义发送内容";
            }
            else
            {
                this.uiLabel6.Text = "sel";
                this.uiCheckBox2.Text = "loop string";
                this.uiLabel3.Text = "comments";
                this.uiLabel5.Text = "delay(ms)";
                this.uiLabel4.Text = "order";
                int a = _list.Count;
                for (int i = 0; i < a; i++)
                {
                    _list[i].btnSend.Text = "send";
                }
                this.Text = "CustomizeSend";
            }

        }

        private void downClick(object sender, EventArgs e)
        {
            // The button's Name holds its row index; row 99 is last and cannot move down.
            int w = int.Parse((sender as Sunny.UI.UIButton).Name);
            if (w < 99)
            {
                change(w, w + 1);

            }

        }

        /// <summary>
        /// Each row is written under its current position, so a moved row is saved under its new
        /// key.
        /// </summary>
        private void save()
        {
            int size = _list.Count;
            for (int i = 0; i < size; i++)
            {
                LineItem li = _list[i];
                _js.setJson("_" + i, li.getJson());
            }
        }

        /// <summary>
        /// Polls every 1 ms forever. For saving, once more than 500 ticks have passed since the
        /// last change, the marker is reset before save is posted to the UI thread, so each quiet
        /// gap saves once. For looping, `time` is the earliest tick at which the next send may
        /// happen.
        /// </summary>
        private void cycleSend()
        {
            int index = 0;
            long time = 0;
            long n = 0;
            while (true)
            {
                if (_lastChangeTime != long.MaxValue)
                {
                    n = DateUtils.getNowTicks();
                    if (n - _lastChangeTime > 500)
                    {
                        _lastChangeTime = long.MaxValue;
                        BeginInvoke(new Action(save));
                    }
                }
                if (_isCycle)
                {
                        n = DateUtils.getNowTicks();
                    if (n < time)
                    {
// Until the previous row's delay has passed, it goes round again at once, skipping the sleep
// below.
continue;
                    }
                    // Wraps to the first row after the scan has passed the last one.
                    if (index >= 100)
                    {
                        index = 0;
                    }

                    Console.WriteLine(index);
                    // The rows are read and sent on the window's thread, where they are edited and
                    // reordered.
                    Invoke(new Action(() =>
                    {
                        // Scans forward from index for the next selected row, sends it, sets time
                        // to now plus that row's delay, and leaves index just past it. For
                        // example, with rows 2 and 5 selected and index 0, one pass sends row 2
                        // and leaves index at 3. The next pass sends row 5 and leaves index at 6.
                        // The pass after that finds nothing, reaching 100, and index wraps to 0.
                        // With no row selected, each pass scans all rows and sends nothing.
                        for (int i = index; i < 100; i++)
                        {
                            LineItem li = _list[i];
                            if (li.sel.Checked)
                            {
                                index++;
                                _isend.send(li.txtSend.Text.Trim(),li.hex.Checked);
                                time = n + li.txtDelay.IntValue;
                                break;
                            }
                            index++;
                        }
                    }));
                }
                else
                {
                    // Turning looping off means the next start begins from row 0.
                    index = 0;
                }

                Thread.Sleep(1);
            }
        }

        private void upClick(object sender, EventArgs e)
        {
            // Row 0 cannot move up.
            int w = int.Parse((sender as Sunny.UI.UIButton).Name);
            if (w > 0)
            {
                change(w, w - 1);
            }
        }

        /// <summary>
        /// Swaps rows i and j: the list entries, panels and panel positions are exchanged. Colour
        /// depends on position (odd red, even blue), so each moved row takes the style of its new
        /// slot. For example, change(3, 4) moves row 3 to slot 4, turns it blue and renames its
        /// buttons "4". Setting _lastChangeTime makes cycleSend save the new order.
        /// </summary>
        private void change(int i, int j)
        {
            _lastChangeTime= Valvobex.utils.DateUtils.getNowTicks();
            LineItem li=_list[i];
            LineItem lij = _list[j];
            Sunny.UI.UIPanel ip = _listPanel[i];
            Sunny.UI.UIPanel jp = _listPanel[j];
            Sunny.UI.UIStyle s = ((i & 1) == 1 ? Sunny.UI.UIStyle.Red : Sunny.UI.UIStyle.Blue);
            Sunny.UI.UIStyle s1 = ((j & 1) == 1 ? Sunny.UI.UIStyle.Red : Sunny.UI.UIStyle.Blue);
            jp.Style = s;
            ip.Style = s1;
            _listPanel[i] = jp;
            _listPanel[j] = ip;
            _list[j] = li;
            _list[i] = lij;
            Point p = ip.Location;
            ip.Location = jp.Location;
            jp.Location = p;
            li.sel.Style = s1;
            lij.sel.Style = s;
            li.hex.Style = s1;
            lij.hex.Style = s;
            li.txtDelay.Style = s1;
            lij.txtDelay.Style = s;
            li.txtSend.Style = s1;
            lij.txtSend.Style = s;
            li.txtJX.Style = s1;
            lij.txtJX.Style = s;
            li.btnDown.Style = s1;
            lij.btnDown.Style = s;
            li.btnUp.Style = s1;
            lij.btnUp.Style = s;
            li.btnSend.Style = s1;
            lij.btnSend.Style = s;
            // Renaming keeps later clicks on these buttons pointed at the row's new index.
            li.btnSend.Name = j  + "";
            li.btnDown.Name = j  + "";
            li.btnUp.Name = j  + "";
            lij.btnSend.Name = i  + "";
            lij.btnDown.Name = i  + "";
            lij.btnUp.Name = i  + "";
        }

        /// <summary>
        /// Sends one row immediately; it also marks a change, so the row's current contents get
        /// saved.
        /// </summary>
        private void btnSendClick(object sender, EventArgs e)
        {
            _lastChangeTime = Valvobex.utils.DateUtils.getNowTicks();
            int w = int.Parse((sender as Sunny.UI.UIButton).Name);
            LineItem li = _list[w];
            _isend.send(li.txtSend.Text.Trim(), li.hex.Checked);
        }

        private void Panel_MouseWheel(object sender, MouseEventArgs e)
        {
            // Each wheel notch moves the bar by 5 in the wheel's direction, and the offset is then
            // reapplied by calling the handler directly.
            if (e.Delta > 0)
            {
                scrollbar.Value -= 5;
            }
            else
            {
                scrollbar.Value += 5;
            }

            scrollbar_ValueChanged(null, null);
        }

        private void scrollbar_ValueChanged(object sender, System.EventArgs e)
        {
            // Value / 100 is taken as the fraction of the overflow to scroll past. For example,
            // with _panel at 2802, panel at 529 and Value at 50: h = -(2273 * 0.5) = -1136.
            double p = (double)scrollbar.Value / 100;
            // When the inner panel fits, the offset is left unchanged.
            if (_panel.Height > panel.Height)
            {
                int h = -(int)((_panel.Height - panel.Height) * p);
                _panel.Location = new Point(0, h);
            }
        }


        private void ByteSendWindow_FormClosed(object sender, FormClosedEventArgs e)
        {
        }

        /// <summary>
        /// A user close only hides the window and stops looping, so the rows and the loop thread
        /// stay alive; other close reasons are allowed to proceed.
        /// </summary>
        private void ByteSendWindow_FormClosing(object sender, FormClosingEventArgs e)
        {
            this.Hide();
            _isCycle = false;
            e.Cancel = e.CloseReason == CloseReason.UserClosing;
        }

        private void uiCheckBox2_CheckedChanged(object sender, EventArgs e)
        {
            _isCycle = uiCheckBox2.Checked;
        }

        /// <summary>
        /// Builds exactly one row per tick, because the loop runs once. Row a sits at y = a * 28,
        /// and its colour alternates with a as in change().
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            int a = _index;
            for (int i = 0; i < 1; i++)
            {
                LineItem li = new LineItem();
                _list.Add(li);
                // A null result means nothing is stored under this key, so the row falls back to
                // empty fields and a delay of 1000.
                Json js = _js.getJson("_" + a);
                Sunny.UI.UIPanel p = new Sunny.UI.UIPanel();
                p.RectSides = panel.RectSides;
                p.RadiusSides = panel.RadiusSides;
                p.Width = panel.Width;
                p.Height = 28;
                p.Anchor = AnchorStyles.Left | AnchorStyles.Top | AnchorStyles.Right;
                Sunny.UI.UIStyle s = ((a & 1) == 1 ? Sunny.UI.UIStyle.Red : Sunny.UI.UIStyle.Blue);
                p.Style = s;
                p.Location = new Point(0, a * 28);
                _panel.Controls.Add(p);
                _listPanel.Add(p);
                Sunny.UI.UICheckBox cb;
                cb = new Sunny.UI.UICheckBox();
                li.sel = cb;
                cb.Text = "";
                cb.Style = s;
                cb.Size = uiCheckBox1.Size;
                cb.Font = uiCheckBox1.Font;
                cb.Anchor = uiCheckBox1.Anchor;
                cb.Location = new Point(uiCheckBox1.Location.X, 5);
                p.Controls.Add(cb);
                cb.Checked = (js != null) ? js.getBoolean("sel") : false;
                // Every editable control reports edits to onConnentChange so the row gets saved
                // later.
                cb.CheckedChanged += onConnentChange;

                cb = new Sunny.UI.UICheckBox();
                li.hex = cb;
                cb.Text = "";
                cb.Style = s;
                cb.Size = cb1.Size;
                cb.Font = cb1.Font;
                cb.Anchor = cb1.Anchor;
                cb.Location = new Point(cb1.Location.X, 5);
                p.Controls.Add(cb);
                cb.Checked = (js != null) ? js.getBoolean("hex") : false;
                cb.CheckedChanged += onConnentChange;


                Sunny.UI.UITextBox ts = new Sunny.UI.UITextBox();
                li.txtSend = ts;
                ts.Style = s;
                ts.Size = txtsend.Size;
                ts.Font = txtsend.Font;
                ts.Anchor = txtsend.Anchor;
                ts.Location = new Point(txtsend.Location.X, 1);
                p.Controls.Add(ts);
                ts.Text = (js != null) ? js.getString("send") : "";
                ts.TextChanged += onConnentChange;
                ts = new Sunny.UI.UITextBox();
                li.txtJX = ts;
                ts.Text = "";
                ts.Style = s;
                ts.Size = txtzhushi.Size;
                ts.Font = txtzhushi.Font;
                ts.Anchor = txtzhushi.Anchor;
                ts.Location= new Point(txtzhushi.Location.X, 1);
                p.Controls.Add(ts);
                ts.Text = (js != null) ? js.getString("jx") : "";
                ts.TextChanged += onConnentChange;
                ts = new Sunny.UI.UITextBox();
                li.txtDelay = ts;
                ts.Text =  "1000";
                ts.Style = s;
                ts.Size = ty.Size;
                ts.Font = ty.Font;
                ts.Anchor = ty.Anchor;
                ts.Location = new Point(ty.Location.X, 1);
                p.Controls.Add(ts);
                ts.Text = (js!=null) ? js.getString("delay") : "1000";
                ts.TextChanged += onConnentChange;
                Sunny.UI.UIButton b;
                b = new Sunny.UI.UIButton();
                li.btnSend = b;
                b.Text = DataConfig.isChina?"发送":"send";
                b.Style = s;
                // The row index in Name is what btnSendClick, upClick and downClick parse;
                // change() rewrites it when rows move.
                b.Name = ""+a;
                b.Size = btn1.Size;
                b.Font = btn1.Font;
                b.Anchor = btn1.Anchor;
                b.Location = new Point(btn1.Location.X, 1);
                p.Controls.Add(b);
                b.Click += btnSendClick;
                b = new Sunny.UI.UIButton();
                li.btnUp = b;
                b.Style = s;
                b.Text = "↑";
                b.Name = "" + a;
                b.Size = btnup.Size;
                b.Font = btnup.Font;
                b.Anchor = btnup.Anchor;
                b.Location = new Point(btnup.Location.X, 1);
                p.Controls.Add(b);
                b.Click += upClick;
                b = new Sunny.UI.UIButton();
                li.btnDown = b;
                b.Style = s;
                b.Text = "↓";
                b.Name = "" + a;
                b.Size = btndown.Size;
                b.Font = btndown.Font;
                b.Anchor = btndown.Anchor;
                b.Location = new Point(btndown.Location.X, 1);
                p.Controls.Add(b);
                b.Click += downClick;
            }
            _index++;
            // After the hundredth row, building stops and the send/save loop starts.
            if (_index >= 100)
            {
                timer1.Stop();
                _thead.Start();
            }
        }

        /// <summary>
        /// Only records when the edit happened; cycleSend saves once the edits have been quiet for
        /// long enough.
        /// </summary>
        private void onConnentChange(object sender, EventArgs e)
        {
            _lastChangeTime= Valvobex.utils.DateUtils.getNowTicks();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The template controls laid out here set the column X positions, sizes and fonts that
        /// every built row copies; the delay template limits input to integers from 0 to 60000.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            this.cb1 = new Sunny.UI.UICheckBox();
            this.txtsend = new Sunny.UI.UITextBox();
            this.txtzhushi = new Sunny.UI.UITextBox();
            this.btn1 = new Sunny.UI.UIButton();
            this.btnup = new Sunny.UI.UIButton();
            this.btndown = new Sunny.UI.UIButton();
            this.panel = new Sunny.UI.UIPanel();
            this.scrollbar = new Sunny.UI.UIScrollBar();
            this.uiCheckBox1 = new Sunny.UI.UICheckBox();
            this.ty = new Sunny.UI.UITextBox();
            this.uiLabel1 = new Sunny.UI.UILabel();
            this.uiLabel3 = new Sunny.UI.UILabel();
            this.uiLabel4 = new Sunny.UI.UILabel();
            this.uiLabel5 = new Sunny.UI.UILabel();
            this.uiLabel6 = new Sunny.UI.UILabel();
            this.uiCheckBox2 = new Sunny.UI.UICheckBox();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.panel.SuspendLayout();
            this.SuspendLayout();
            // 
            // cb1
            // 
            this.cb1.Cursor = Cursors.Hand;
            this.cb1.Font = new Font("微软雅黑", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.cb1.Location = new Point(36, 5);
            this.cb1.MinimumSize = new Size(1, 1);
            this.cb1.Name = "cb1";
            this.cb1.Padding = new Padding(22, 0, 0, 0);
            this.cb1.Size = new Size(20, 21);
            this.cb1.TabIndex = 0;
            this.cb1.ZoomScaleRect = new Rectangle(0, 0, 0, 0);
            // 
            // txtsend
            // 
            this.txtsend.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.txtsend.Cursor = Cursors.IBeam;
            this.txtsend.Font = new Font("微软雅黑", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.txtsend.Location = new Point(60, 1);
            this.txtsend.Margin = new Padding(4, 5, 4, 5);
            this.txtsend.MinimumSize = new Size(1, 16);
            this.txtsend.Name = "txtsend";
            this.txtsend.ShowText = false;
            this.txtsend.Size = new Size(246, 26);
            this.txtsend.TabIndex = 1;
            this.txtsend.TextAlignment = ContentAlignment.MiddleLeft;
            this.txtsend.Watermark = "";
            this.txtsend.ZoomScaleRect = new Rectangle(0, 0, 0, 0);
            // 
            // txtzhushi
            // 
            this.txtzhushi.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.txtzhushi.Cursor = Cursors.IBeam;
            this.txtzhushi.Font = new Font("微软雅黑", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.txtzhushi.Location = new Point(310, 1);
            this.txtzhushi.Margin = new Padding(4, 5, 4, 5);
            this.txtzhushi.MinimumSize = new Size(1, 16);
            this.txtzhushi.Name = "txtzhushi";
            this.txtzhushi.ShowText = false;
            this.txtzhushi.Size = new Size(126, 26);
            this.txtzhushi.TabIndex = 1;
            this.txtzhushi.TextAlignment = ContentAlignment.MiddleLeft;
            this.txtzhushi.Watermark = "";
            this.txtzhushi.ZoomScaleRect = new Rectangle(0, 0, 0, 0);
            // 
            // btn1
            // 
            this.btn1.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btn1.Cursor = Cursors.Hand;
            this.btn1.Font = new Font("微软雅黑", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.btn1.Location = new Point(482, 1);
            this.btn1.MinimumSize = new Size(1, 1);
            this.btn1.Name = "btn1";
            this.btn1.Size = new Size(41, 26);
            this.btn1.TabIndex = 2;
            this.btn1.Text = "发送";
            this.btn1.TipsFont = new Font("微软雅黑", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.btn1.ZoomScaleRect = new Rectangle(0, 0, 0, 0);
            // 
            // btnup
            // 
            this.btnup.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btnup.Cursor = Cursors.Hand;
            this.btnup.Font = new Font("微软雅黑", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.btnup.Location = new Point(526, 1);
            this.btnup.MinimumSize = new Size(1, 1);
            this.btnup.Name = "btnup";
            this.btnup.Size = new Size(22, 26);
            this.btnup.TabIndex = 2;
            this.btnup.Text = "↑";
            this.btnup.TipsFont = new Font("微软雅黑", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.btnup.ZoomScaleRect = new Rectangle(0, 0, 0, 0);
            // 
            // btndown
            // 
            this.btndown.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btndown.Cursor = Cursors.Hand;
            this.btndown.Font = new Font("微软雅黑", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.btndown.Location = new Point(551, 1);
            this.btndown.MinimumSize = new Size(1, 1);
            this.btndown.Name = "btndown";
            this.btndown.Size = new Size(22, 26);
            this.btndown.TabIndex = 2;
            this.btndown.Text = "↓";
            this.btndown.TipsFont = new Font("微软雅黑", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.btndown.ZoomScaleRect = new Rectangle(0, 0, 0, 0);
            // 
            // panel
            // 
            this.panel.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.panel.Controls.Add(this.scrollbar);
            this.panel.Controls.Add(this.txtsend);
            this.panel.Controls.Add(this.btndown);
            this.panel.Controls.Add(this.uiCheckBox1);
            this.panel.Controls.Add(this.cb1);
            this.panel.Controls.Add(this.btnup);
            this.panel.Controls.Add(this.ty);
            this.panel.Controls.Add(this.txtzhushi);
            this.panel.Controls.Add(this.btn1);
            this.panel.Font = new Font("微软雅黑", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.panel.Location = new Point(6, 63);
            this.panel.Margin = new Padding(4, 5, 4, 5);
            this.panel.MinimumSize = new Size(1, 1);
            this.panel.Name = "panel";
            this.panel.RadiusSides = Sunny.UI.UICornerRadiusSides.None;
            this.panel.RectSides = ToolStripStatusLabelBorderSides.None;
            this.panel.Size = new Size(599, 529);
            this.panel.TabIndex = 3;
            this.panel.Text = null;
            this.panel.TextAlignment = ContentAlignment.MiddleCenter;
            this.panel.ZoomScaleRect = new Rectangle(0, 0, 0, 0);
            // 
            // scrollbar
            // 
            this.scrollbar.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Right;
            this.scrollbar.Font = new Font("微软雅黑", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.scrollbar.Location = new Point(581, 0);
            this.scrollbar.MinimumSize = new Size(1, 1);
            this.scrollbar.Name = "scrollbar";
            this.scrollbar.Size = new Size(19, 529);
            this.scrollbar.TabIndex = 3;
            this.scrollbar.Text = "uiScrollBar1";
            this.scrollbar.ZoomScaleRect = new Rectangle(0, 0, 0, 0);
            this.scrollbar.ValueChanged += new EventHandler(this.scrollbar_ValueChanged);
            // 
            // uiCheckBox1
            // 
            this.uiCheckBox1.Cursor = Cursors.Hand;
            this.uiCheckBox1.Font = new Font("微软雅黑", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.uiCheckBox1.Location = new Point(6, 5);
            this.uiCheckBox1.MinimumSize = new Size(1, 1);
            this.uiCheckBox1.Name = "uiCheckBox1";
            this.uiCheckBox1.Padding = new Padding(22, 0, 0, 0);
            this.uiCheckBox1.Size = new Size(20, 21);
            this.uiCheckBox1.TabIndex = 0;
            this.uiCheckBox1.ZoomScaleRect = new Rectangle(0, 0, 0, 0);
            // 
            // ty
            // 
            this.ty.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.ty.Cursor = Cursors.IBeam;
            this.ty.DoubleValue = 1000D;
            this.ty.Font = new Font("微软雅黑", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.ty.IntValue = 1000;
            this.ty.Location = new Point(440, 1);
            this.ty.Margin = new Padding(4, 5, 4, 5);
            this.ty.Maximum = 60000D;
            this.ty.Minimum = 0D;
            this.ty.MinimumSize = new Size(1, 16);
            this.ty.Name = "ty";
            this.ty.ShowText = false;
            this.ty.Size = new Size(36, 26);
            this.ty.TabIndex = 1;
            this.ty.Text = "1000";
            this.ty.TextAlignment = ContentAlignment.MiddleLeft;
            this.ty.Type = Sunny.UI.UITextBox.UIEditType.Integer;
            this.ty.Watermark = "";
            this.ty.ZoomScaleRect = new Rectangle(0, 0, 0, 0);
            // 
            // uiLabel1
            // 
            this.uiLabel1.Font = new Font("微软雅黑", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.uiLabel1.Location = new Point(40, 37);
            this.uiLabel1.Name = "uiLabel1";
            this.uiLabel1.Size = new Size(32, 23);
            this.uiLabel1.TabIndex = 4;
            this.uiLabel1.Text = "Hex";
            this.uiLabel1.TextAlign = ContentAlignment.MiddleLeft;
            this.uiLabel1.ZoomScaleRect = new Rectangle(0, 0, 0, 0);
            // 
            // uiLabel3
            // 
            this.uiLabel3.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.uiLabel3.Font = new Font("微软雅黑", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.uiLabel3.Location = new Point(320, 39);
            this.uiLabel3.Name = "uiLabel3";
            this.uiLabel3.Size = new Size(126, 23);
            this.uiLabel3.TabIndex = 4;
            this.uiLabel3.Text = "注释";
            this.uiLabel3.TextAlign = ContentAlignment.MiddleCenter;
            this.uiLabel3.ZoomScaleRect = new Rectangle(0, 0, 0, 0);
            // 
            // uiLabel4
            // 
            this.uiLabel4.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.uiLabel4.Font = new Font("微软雅黑", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.uiLabel4.Location = new Point(530, 39);
            this.uiLabel4.Name = "uiLabel4";
            this.uiLabel4.Size = new Size(50, 23);
            this.uiLabel4.TabIndex = 4;
            this.uiLabel4.Text = "顺序";
            this.uiLabel4.TextAlign = ContentAlignment.MiddleCenter;
            this.uiLabel4.ZoomScaleRect = new Rectangle(0, 0, 0, 0);
            // 
            // uiLabel5
            // 
            this.uiLabel5.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.uiLabel5.Font = new Font("微软雅黑", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.uiLabel5.Location = new Point(432, 39);
            this.uiLabel5.Name = "uiLabel5";
            this.uiLabel5.Size = new Size(71, 23);
            this.uiLabel5.TabIndex = 4;
            this.uiLabel5.Text = "延迟(ms)";
            this.uiLabel5.TextAlign = ContentAlignment.MiddleCenter;
            this.uiLabel5.ZoomScaleRect = new Rectangle(0, 0, 0, 0);
            // 
            // uiLabel6
            // 
            this.uiLabel6.Font = new Font("微软雅黑", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.uiLabel6.Location = new Point(6, 38);
            this.uiLabel6.Name = "uiLabel6";
            this.uiLabel6.Size = new Size(32, 23);
            this.uiLabel6.TabIndex = 4;
            this.uiLabel6.Text = "选择";
            this.uiLabel6.TextAlign = ContentAlignment.MiddleCenter;
            this.uiLabel6.ZoomScaleRect = new Rectangle(0, 0, 0, 0);
            // 
            // uiCheckBox2
            // 
            this.uiCheckBox2.Anchor = AnchorStyles.Top;
            this.uiCheckBox2.Cursor = Cursors.Hand;
            this.uiCheckBox2.Font = new Font("微软雅黑", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.uiCheckBox2.ImageSize = 12;
            this.uiCheckBox2.Location = new Point(130, 39);
            this.uiCheckBox2.MinimumSize = new Size(1, 1);
            this.uiCheckBox2.Name = "uiCheckBox2";
            this.uiCheckBox2.Padding = new Padding(18, 0, 0, 0);
            this.uiCheckBox2.Size = new Size(117, 21);
            this.uiCheckBox2.TabIndex = 0;
            this.uiCheckBox2.Text = "循环发送字符串";
            this.uiCheckBox2.ZoomScaleRect = new Rectangle(0, 0, 0, 0);
            this.uiCheckBox2.CheckedChanged += new EventHandler(this.uiCheckBox2_CheckedChanged);
            // 
            // timer1
            // 
            this.timer1.Interval = 20;
            this.timer1.Tick += new EventHandler(this.timer1_Tick);
            // 
            // ByteSendWindow
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.ClientSize = new Size(611, 599);
            this.Controls.Add(this.uiLabel5);
            this.Controls.Add(this.uiLabel4);
            this.Controls.Add(this.uiLabel3);
            this.Controls.Add(this.uiCheckBox2);
            this.Controls.Add(this.uiLabel6);
            this.Controls.Add(this.uiLabel1);
            this.Controls.Add(this.panel);
            this.Font = new Font("微软雅黑", 10.5F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.Name = "ByteSendWindow";
            this.Padding = new Padding(2, 36, 2, 2);
            this.ShowDragStretch = true;
            this.ShowRadius = false;
            this.ShowShadow = true;
            this.Text = "自定义发送内容";
            this.ZoomScaleRect = new Rectangle(15, 15, 800, 450);
            this.FormClosing += new FormClosingEventHandler(this.ByteSendWindow_FormClosing);
            this.FormClosed += new FormClosedEventHandler(this.ByteSendWindow_FormClosed);
            this.Load += new EventHandler(this.ByteSendWindow_Load);
            this.panel.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
