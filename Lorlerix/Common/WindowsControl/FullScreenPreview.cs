/*
 * A borderless, maximized black form shows a FlashPreviewer filling its client area above a bottom
 * label that gives the slide count and current position. Keyboard input goes through btnSendKey,
 * which takes focus on load and on every mouse move over the form, so Escape empties the player
 * and closes the form. The previewer's ShowFlashChanged event refreshes the label, and its Exit
 * and double-click events close the form.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Lorlerix.Common.Unit;
namespace Lorlerix.Common.WindowsControl
{
	/// <summary>
	/// FullScreenPreview 的摘要说明。
	/// </summary>
	internal class FullScreenPreview : Form
	{
		internal FlashPreviewer flashPreviewer;
		private Button btnSendKey;
		private Label lblTitle;
		private System.ComponentModel.IContainer components;

		public FullScreenPreview()
		{
			//
			// Windows 窗体设计器支持所必需的
			//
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

		#region Windows 窗体设计器生成的代码
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.flashPreviewer = new Lorlerix.Common.WindowsControl.FlashPreviewer();
			this.btnSendKey = new System.Windows.Forms.Button();
			this.lblTitle = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// flashPreviewer
			// 
			this.flashPreviewer.BackColor = System.Drawing.SystemColors.Control;
			this.flashPreviewer.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.flashPreviewer.Dock = System.Windows.Forms.DockStyle.Fill;
			this.flashPreviewer.ForeColor = System.Drawing.SystemColors.InfoText;
			this.flashPreviewer.Location = new System.Drawing.Point(0, 0);
			this.flashPreviewer.Name = "flashPreviewer";
			this.flashPreviewer.ReferFlashItem = null;
			this.flashPreviewer.ScreenBorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.flashPreviewer.ShowFlashControler = true;
			this.flashPreviewer.ShowFlashPoupMenu = true;
			this.flashPreviewer.ShowSelectCheck = false;
			this.flashPreviewer.ShowTitle = false;
			this.flashPreviewer.Size = new System.Drawing.Size(536, 404);
			this.flashPreviewer.TabIndex = 1;
			this.flashPreviewer.ShowFlashChanged += new System.EventHandler(this.flashPreviewer_ShowFlashChanged);
			this.flashPreviewer.Exit += new System.EventHandler(this.flashPreviewer_Exit);
			this.flashPreviewer.MyDoubleClick += new System.EventHandler(this.flashPreviewer_MyDoubleClick);
			// 
			// btnSendKey
			// 
			this.btnSendKey.Location = new System.Drawing.Point(232, 200);
			this.btnSendKey.Name = "btnSendKey";
			this.btnSendKey.Size = new System.Drawing.Size(75, 23);
			this.btnSendKey.TabIndex = 2;
			this.btnSendKey.KeyUp += new System.Windows.Forms.KeyEventHandler(this.btnSendKey_KeyUp);
			// 
			// lblTitle
			// 
			this.lblTitle.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.lblTitle.Location = new System.Drawing.Point(0, 404);
			this.lblTitle.Name = "lblTitle";
			this.lblTitle.Size = new System.Drawing.Size(536, 20);
			this.lblTitle.TabIndex = 7;
			this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// FullScreenPreview
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.BackColor = System.Drawing.Color.Black;
			this.ClientSize = new System.Drawing.Size(536, 424);
			this.Controls.Add(this.flashPreviewer);
			this.Controls.Add(this.lblTitle);
			this.Controls.Add(this.btnSendKey);
			this.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Name = "FullScreenPreview";
			this.ShowInTaskbar = false;
			this.Text = "FullScreenPreview";
			this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
			this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.FullScreenPreview_MouseMove);
			this.Load += new System.EventHandler(this.FullScreenPreview_Load);
			this.ResumeLayout(false);

		}
		#endregion		

		private void buttonExit_Click(object sender, System.EventArgs e)
		{
			Close();
		}

		private void FullScreenPreview_Load(object sender, System.EventArgs e)
		{
			UIUnit.CenterToParent(btnSendKey, this);
			btnSendKey.Focus();
			flashPreviewer.CenterToParent();
			ShowSlidInfo();
		}
		private void ShowSlidInfo()
		{
			// With no current item the label keeps whatever text it already had.
			if(flashPreviewer.ReferFlashItem == null)
				return;
			// Index is zero-based, so item Index 2 of 5 items reads as the 3rd of 5.
			lblTitle.Text = string.Format("共有 {0} 张，当前为第 {1} 张", flashPreviewer.Model.FlashItems.Count, flashPreviewer.ReferFlashItem.Index +1);
		}
		private void menuItem1_Click(object sender, System.EventArgs e)
		{
			Close();
		}

		private void FullScreenPreview_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			btnSendKey.Focus();
		}

		private void button1_Click(object sender, System.EventArgs e)
		{
		}

		private void btnSendKey_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if(e.KeyCode == Keys.Escape)
			{
				flashPreviewer.EmptyFlashPlayer();
				Close();
			}
		}

		private void menuItem7_Click(object sender, System.EventArgs e)
		{
			// Dock must leave Fill first, or the docked layout would override the fixed 432 by 304
			// size.
			flashPreviewer.Dock = DockStyle.None;			
			flashPreviewer.Width =432;
			flashPreviewer.Height = 304;
			flashPreviewer.CenterToParent();
		}

		private void menuItem6_Click(object sender, System.EventArgs e)
		{
			flashPreviewer.Dock = DockStyle.Fill;
			flashPreviewer.CenterToParent();
		}

		private void flashPreviewer_Exit(object sender, System.EventArgs e)
		{
			Close();
		}

		private void flashPreviewer_ShowFlashChanged(object sender, System.EventArgs e)
		{
			ShowSlidInfo();
		}

		private void flashPreviewer_MyDoubleClick(object sender, System.EventArgs e)
		{
			Close();
		}

	}
}
