/*
 * Subclasses the Flash ActiveX host and inspects each window message before the base control
 * handles it: right-button down raises PopUpMenu, left-button down raises ClickMe and left
 * double-click raises DoubleClickMe. Every message, whether or not it raised an event, is then
 * passed on to the base WndProc.
 */
using System;
using System.Windows.Forms;
using AxShockwaveFlashObjects;
namespace Lorlerix.Common.WindowsControl
{
	/// <summary>
	/// Summary description for MagicFlashPlayer.
	/// </summary>
	public class MagicFlashPlayer : AxShockwaveFlash
	{
		/// <summary>
		/// 必需的设计器变量。
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		public event EventHandler PopUpMenu;
		public event EventHandler ClickMe;
		public event EventHandler DoubleClickMe;
		private const int WM_RBUTTONDOWN = 0x0204 ;
		private const int WM_RBUTTONUP=0x0205;
		private const int WM_LBUTTONDOWN = 0x0201;
		private const int WM_LBUTTONUP=0x0202;
		private const int WM_LBUTTONDBLCLK = 0x0203;
		public MagicFlashPlayer()
		{


			// 该调用是 Windows.Forms 窗体设计器所必需的。
			InitializeComponent();
		}

		/// <summary>
		/// 清理所有正在使用的资源。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region 组件设计器生成的代码
		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
			((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this)).EndInit();

		}
		#endregion
		protected override void WndProc(ref System.Windows.Forms.Message m)
		{
			if ((m.Msg == WM_RBUTTONDOWN)) 
			{
				//接收右键消息WM_RBUTTONDOWN，转化为WM_RBUTTONUP						
				m.Msg = WM_RBUTTONUP;
				if(PopUpMenu != null)
					PopUpMenu(this, EventArgs.Empty);
			}
			if(m.Msg == WM_LBUTTONDOWN)
			{
				if(ClickMe != null)
					ClickMe(this, EventArgs.Empty);
			}
			if(m.Msg == WM_LBUTTONDBLCLK)
			{
				if(DoubleClickMe != null)
					DoubleClickMe(this, EventArgs.Empty);
			}
			base.WndProc(ref m);		//基类处理WndProc
		}
	}
}
