/*
 * Lets one control move a form by dragging with the left button. On press it records the form
 * position and the cursor; while pressed it moves the form by the cursor's travel; release stops
 * the drag. The position is computed from screen coordinates, so it stays correct while the form
 * moves under the cursor.
 */
using System.Windows.Forms;
using System.Drawing;

namespace Valvobex.components.ui
{
    /// <summary>
    /// 拖动窗口对象
    /// </summary>
    public class FormDrag
    {
        /// <summary>
        /// 检测拖动事件的区域
        /// </summary>
        Control _listen;
        /// <summary>
        /// 被拖动的区域
        /// </summary>
        Control _form;
        /// <summary>
        /// 检测拖动事件的区域位置
        /// </summary>
        Point _ptForm;

        Point mouseOff;//鼠标移动位置变量 
        bool leftFlag;//标签是否为左键

        /// <summary>
        /// 构造可拖动的窗体
        /// </summary>
        /// <param name="listen">可拖动的界面区域</param>
        /// <param name="form">能被拖动的窗体</param>
        public FormDrag(Control listen, Control form)
        {
            _listen = listen;
            _form = form;
            init();
        }

        private void init()
        {
            _listen.MouseUp += new MouseEventHandler(_form_MouseUp);
            _listen.MouseMove += new MouseEventHandler(_form_MouseMove);
            _listen.MouseDown += new MouseEventHandler(_form_MouseDown);
        }

        /// <summary>
        /// 窗体的拖动
        /// </summary>
        private void _form_MouseMove(object sender, MouseEventArgs e)
        {
            // Example: with the form at (100,100), a press at screen (300,200) and the cursor now
            // at (320,190), the form moves to (120,90).
            if (leftFlag)
            {
                Point p = new Point();
                p.X = Control.MousePosition.X - mouseOff.X;
                p.Y = Control.MousePosition.Y - mouseOff.Y;

                _form.Location = new Point(this._ptForm.X + p.X, this._ptForm.Y + p.Y);
            }
        }

        void _form_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            leftFlag = false;//释放鼠标后标签设置为false
        }

        void _form_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)//如果是鼠标左键按下
            {
                _ptForm = _form.Location;
                mouseOff = new Point(Control.MousePosition.X, Control.MousePosition.Y);//得到变量的值
                leftFlag = true;//标签设置为true
            }
        }
    }
}
