using System.Windows.Forms;
using System.Drawing;

namespace Valvobex.components.ui
{
	/// <summary>
	/// 窗体拖动
	/// </summary>
	public class FormDrag
	{
		private Control _listen;
		private Control _form;
		private Point _ptForm;
		private Point mouseOff;//鼠标移动位置变量
		private bool leftFlag;//标签是否为左键
		
		public FormDrag( Control listen, Control form ) 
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

		//拖动窗体
		private void _form_MouseMove(object sender, MouseEventArgs e)
		{
			//判断是否为左键移动
			if (leftFlag)
			{
				//计算窗体的新位置
				Point mouseSet = new Point(Control.MousePosition.X - mouseOff.X, //设置移动后的位置
                 Control.MousePosition.Y - mouseOff.Y);
				Point formSet = new Point(_ptForm.X +mouseSet.X,_ptForm.Y +mouseSet.Y);
				_form.Location = formSet;
			}
		}

		//鼠标弹起离开控件-用于取消拖动的状态
		private void _form_MouseUp(object sender, MouseEventArgs e)
		{
			leftFlag = false;//释放鼠标左键
		}
		
		//鼠标按钮按下时，引发此事件，可用于拖动窗体
		private void _form_MouseDown(object sender, MouseEventArgs e)
		{
			//判断是否是鼠标左键
			if (e.Button == MouseButtons.Left)
			{
				_ptForm = _form.Location;//记录下窗体的坐标
				//记录下当前鼠标位置
				mouseOff = new Point(Control.MousePosition.X, 			
				Control.MousePosition.Y);
				leftFlag = true;
			}
		}
	}
}
