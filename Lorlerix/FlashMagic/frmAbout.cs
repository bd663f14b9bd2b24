/*
 * Shows a borderless, topmost about box centred on the screen, with a logo, version, credits and
 * contact labels. The constructor builds the controls, then overwrites the designer's version text
 * and fills the credits label. Clicking the form or the credits label closes it, and the link
 * label opens a web page.
 */
#region using 

using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

#endregion

namespace Lorlerix.FlashMagic
{
	public class frmAbout : System.Windows.Forms.Form
	{
		private System.Windows.Forms.PictureBox picLogo;
		private System.Windows.Forms.LinkLabel link;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label lblThanks;
		private System.Windows.Forms.Label lblVersion;
		private System.Windows.Forms.Label label1;
		/// <summary>
		/// 必需的设计器变量。
		/// </summary>
		private System.ComponentModel.Container components = null;

		public frmAbout()
		{
			//
			// Windows 窗体设计器支持所必需的
			//
			InitializeComponent();

			// Application.ProductVersion replaces the fixed text set in InitializeComponent, so
			// the shown version follows the assembly.
			lblVersion.Text=Application.ProductVersion;
			FillThanksInfo();
		}

		/// <summary>
		/// 清理所有正在使用的资源。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows 窗体设计器生成的代码
		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmAbout));
			this.lblVersion = new System.Windows.Forms.Label();
			this.link = new System.Windows.Forms.LinkLabel();
			this.label2 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.lblThanks = new System.Windows.Forms.Label();
			this.picLogo = new System.Windows.Forms.PictureBox();
			this.label1 = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this.picLogo)).BeginInit();
			this.SuspendLayout();
			// 
			// lblVersion
			// 
			this.lblVersion.BackColor = System.Drawing.Color.White;
			this.lblVersion.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(134)));
			this.lblVersion.Location = new System.Drawing.Point(261, 29);
			this.lblVersion.Name = "lblVersion";
			this.lblVersion.Size = new System.Drawing.Size(72, 16);
			this.lblVersion.TabIndex = 26;
			this.lblVersion.Text = " V2.2.1";
			// 
			// link
			// 
			this.link.BackColor = System.Drawing.Color.White;
			this.link.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
			this.link.Location = new System.Drawing.Point(273, 50);
			this.link.Name = "link";
			this.link.Size = new System.Drawing.Size(93, 18);
			this.link.TabIndex = 27;
			this.link.TabStop = true;
			this.link.Text = "示例开发组";
			this.link.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.link_LinkClicked);
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.ForeColor = System.Drawing.Color.White;
			this.label2.Location = new System.Drawing.Point(8, 112);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(221, 12);
			this.label2.TabIndex = 28;
			this.label2.Text = "版权所有：示例开发组 2003 - 2006";
			// 
			// label3
			// 
			this.label3.ForeColor = System.Drawing.Color.White;
			this.label3.Location = new System.Drawing.Point(8, 136);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(128, 16);
			this.label3.TabIndex = 29;
			this.label3.Text = "Email:contact@studio.example";
			// 
			// lblThanks
			// 
			this.lblThanks.ForeColor = System.Drawing.Color.White;
			this.lblThanks.Location = new System.Drawing.Point(144, 136);
			this.lblThanks.Name = "lblThanks";
			this.lblThanks.Size = new System.Drawing.Size(208, 88);
			this.lblThanks.TabIndex = 31;
			this.lblThanks.Click += new System.EventHandler(this.lblThanks_Click);
			// 
			// picLogo
			// 
			this.picLogo.BackColor = System.Drawing.Color.White;
			this.picLogo.Image = global::Lorlerix.FlashMagic.Properties.Resources.flashmagic副本;
			this.picLogo.Location = new System.Drawing.Point(1, 1);
			this.picLogo.Name = "picLogo";
			this.picLogo.Size = new System.Drawing.Size(367, 72);
			this.picLogo.TabIndex = 1;
			this.picLogo.TabStop = false;
			// 
			// label1
			// 
			this.label1.ForeColor = System.Drawing.Color.White;
			this.label1.Location = new System.Drawing.Point(10, 152);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(128, 16);
			this.label1.TabIndex = 32;
			this.label1.Text = "QQ:00000000";
			// 
			// frmAbout
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.BackColor = System.Drawing.Color.Black;
			this.ClientSize = new System.Drawing.Size(369, 240);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.lblThanks);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.lblVersion);
			this.Controls.Add(this.link);
			this.Controls.Add(this.picLogo);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmAbout";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "关于 FlashDown  示例开发组 ";
			this.TopMost = true;
			this.Click += new System.EventHandler(this.frmAbout_Click);
			this.Load += new System.EventHandler(this.frmAbout_Load);
			((System.ComponentModel.ISupportInitialize)(this.picLogo)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		private void FillThanksInfo()
		{
			lblThanks.Text="特别感谢：\r\n张三文件夹控件的开发\r\n李四的图像处理与测试 \r\n赵六的协助开发 \r\n有了他们的大力帮助才有今天的FlashMagic。";
		}

		private void button1_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		private void frmAbout_Load(object sender, System.EventArgs e)
		{
		}

		/// <summary>
		/// With no border or caption there is no close button, so a click anywhere on the form
		/// closes it.
		/// </summary>
		private void frmAbout_Click(object sender, System.EventArgs e)
		{
			Close();
		}

		private void link_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			// Process.Start with a web address opens it in the default browser.
			System.Diagnostics.Process.Start("http://www.studio.example/index.aspx");
		}

		private void lblThanks_Click(object sender, System.EventArgs e)
		{
			Close();
		}
	}
}
