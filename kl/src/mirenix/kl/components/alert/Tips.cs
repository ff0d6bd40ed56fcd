/*
 * Shows a short message in a small borderless dark form, centred over an owner form or over the
 * primary screen's working area when there is no owner. The form closes itself after 1.5 seconds
 * through a timer that the constructor starts.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace mirenix.kl.components.alert
{
    /// <summary>
    /// 在窗口中间显示一条提示，1.5秒后自动关闭。可以在任意线程调用。
    /// </summary>
    public class Tips : Form
    {
        /// <summary>
        /// A Windows Forms timer raises Tick on the thread that created the form, so the Close
        /// handler runs on the form's own thread.
        /// </summary>
        private Timer _timer = new Timer();

        private Tips(string msg)
        {
            FormBorderStyle = FormBorderStyle.None;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.Manual;
            BackColor = Color.FromArgb(64, 64, 64);
            Label label = new Label();
            label.AutoSize = true;
            label.ForeColor = Color.White;
            label.Font = new Font("Microsoft YaHei", 10.5F);
            label.Text = msg;
            label.Location = new Point(16, 10);
            Controls.Add(label);
            // The form is 32 px wider and 20 px taller than the label, which mirrors its offset of
            // (16,10). For example, a 100x20 label gives a 132x40 form.
            Size = new Size(label.PreferredWidth + 32, label.PreferredHeight + 20);
            _timer.Interval = 1500;
            _timer.Tick += (s, e) => Close();
            _timer.Start();
        }

        public static void show(string msg, Form owner)
        {
            if (owner != null && owner.InvokeRequired)
            {
                // When called from another thread, the same call is re-queued onto the owner's UI
                // thread, so the form is created and shown there.
                owner.BeginInvoke(new Action(() => show(msg, owner)));
                return;
            }
            Tips tips = new Tips(msg);
            Rectangle r = owner != null ? owner.Bounds : Screen.PrimaryScreen.WorkingArea;
            // Centres the tip within the area. For example, an owner at X=100 that is 800 wide,
            // with a tip 132 wide, gives X=100+(800-132)/2=434.
            tips.Location = new Point(r.X + (r.Width - tips.Width) / 2, r.Y + (r.Height - tips.Height) / 2);
            tips.Show(owner);
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            _timer.Dispose();
            base.OnFormClosed(e);
        }
    }
}
