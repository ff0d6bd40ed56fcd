/*
 * Shows a small borderless about box that holds only one clickable image. On load, the default
 * image is replaced by an alternate one when DataConfig.isChina is false. The window closes itself
 * as soon as it loses focus. Clicking the image copies a fixed web address to the clipboard.
 */
using System.Windows.Forms;
using Sunny.UI;
using evvivo.src.conf;

namespace evvivo.src.form.about
{
    public class About : UIForm
    {
        private System.ComponentModel.IContainer components;
        private PictureBox pictureBox1;

        public About()
        {
            this.InitializeComponent();
        }
        /// <summary>
        /// The default image is set in InitializeComponent, so only the non-China case needs to
        /// change it here.
        /// </summary>
        private void About_Load(object sender, System.EventArgs e)
        {
            if(!DataConfig.isChina)
            {
                pictureBox1.Image = Properties.Resources.about2;
            }
        }

        /// <summary>
        /// CenterToParent runs after the form is shown, so the window is centred on its owner once
        /// it is visible.
        /// </summary>
        public void Show(IWin32Window owner)
        {
            base.Show(owner);
            this.CenterToParent();
        }
        //显示
        public void ShowDialog()
        {
            base.Show();
            this.CenterToParent();
        }
        public void ShowDialog(IWin32Window owner)
        {
            base.Show(owner);
            this.CenterToParent();
        }

        /// <summary>
        /// Wired to Deactivate, so clicking any other window dismisses the box like a popup.
        /// </summary>
        private void About_Deactivate(object sender, System.EventArgs e)
        {
            this.Close();
        }

        private void btnOpen_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }

        private void pictureBox1_Click(object sender, System.EventArgs e)
        {
            System.Windows.Forms.Clipboard.SetText("http://www.company.example");
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.pictureBox1 = new PictureBox();
            ((System.ComponentModel.ISupportInitialize)this.pictureBox1).BeginInit();
            this.SuspendLayout();
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = Properties.Resources._400x1332;
            this.pictureBox1.Location = new System.Drawing.Point(1, 1);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(400, 133);
            this.pictureBox1.TabIndex = 0;
            this.pictureBox1.TabStop = false;
            this.pictureBox1.Click += new System.EventHandler(this.pictureBox1_Click);
            // 
            // About
            // 
            this.AllowShowTitle = false;
            this.AutoScaleMode = AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(402, 135);
            this.Controls.Add(this.pictureBox1);
            this.Name = "About";
            this.Padding = new Padding(0);
            this.ShowRadius = false;
            this.ShowShadow = true;
            this.ShowTitle = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "关于本软件";
            this.ZoomScaleRect = new System.Drawing.Rectangle(15, 15, 800, 450);
            this.Deactivate += new System.EventHandler(this.About_Deactivate);
            this.Load += new System.EventHandler(this.About_Load);
            ((System.ComponentModel.ISupportInitialize)this.pictureBox1).EndInit();
            this.ResumeLayout(false);
        }
    }
}
