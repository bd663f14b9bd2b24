/*
 * A user control that scrolls one label leftward across itself on each timer tick. Text, Font,
 * ForeColor and BackColor are forwarded to the label, so setting them on the control changes the
 * scrolling text, and Interval sets the timer period. Each tick moves the label one pixel left.
 * Once its right edge reaches the control's left edge, the label jumps back to the right edge. A
 * resize restarts the scroll from the right edge.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace Lorlerix.FlashMagic.Common.WindowsControl
{
	public class FlashMarquee : System.Windows.Forms.UserControl
	{
		private System.Windows.Forms.Timer timer;
		private System.Windows.Forms.Label label;
		private System.ComponentModel.IContainer components;

		public FlashMarquee()
		{
			// 该调用是 Windows.Forms 窗体设计器所必需的。
			InitializeComponent();
			// InitializeComponent creates the timer already enabled, so once this handler is
			// attached the scrolling runs from construction onward.
			timer.Tick += new EventHandler(timer_Tick);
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

		#region 组件设计器生成的代码
		/// <summary> 
		/// 设计器支持所需的方法 - 不要使用代码编辑器 
		/// 修改此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            this.label = new System.Windows.Forms.Label();
            this.timer = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            // 
            // label
            // 
            this.label.AutoSize = true;
            this.label.Location = new System.Drawing.Point(320, 0);
            this.label.Name = "label";
            this.label.Size = new System.Drawing.Size(0, 12);
            this.label.TabIndex = 0;
            // 
            // timer
            // 
            this.timer.Enabled = true;
            // 
            // FlashMarquee
            // 
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Controls.Add(this.label);
            this.Name = "FlashMarquee";
            this.Size = new System.Drawing.Size(320, 32);
            this.Resize += new System.EventHandler(this.FlashMarquee_Resize);
            this.ResumeLayout(false);
            this.PerformLayout();

		}

		#endregion

		#region Override Property
        public override Font Font
        {
            get
            {
                return base.Font;
            }
            set
            {
                base.Font = value;
                label.Font = value;
            }
        }
        /// <summary>
        /// Reads and writes the label's text instead of the base text, so the control's own Text
        /// value stays unset.
        /// </summary>
        public override string Text
        {
            get
            {
                return label.Text;
            }
            set
            {
                label.Text = value;
            }
        }
        public override Color ForeColor
        {
            get
            {
                return base.ForeColor;
            }
            set
            {
                base.ForeColor = value;
                label.ForeColor = value;
            }
        }
        public override Color BackColor
        {
            get
            {
                return base.BackColor;
            }
            set
            {
                base.BackColor = value;
                label.BackColor = value;
            }
        }
		#endregion

		#region New Property
        /// <summary>
        /// The value is the Windows Forms timer period in milliseconds, and a smaller value scrolls
        /// faster.
        /// </summary>
        public int Interval
        {
            get
            {
                return timer.Interval;
            }
            set
            {
                timer.Interval = value;
            }
        }

        #endregion

		#region General Event

		#endregion

		#region User Event Process
		
        void timer_Tick(object sender, EventArgs e)
        {

            // For example, with a width of 320 and a label 50 wide, the label starts at x 320. At
            // x -49 its right edge is 1, so it still moves, to -50. On the next tick its right
            // edge is 0, which fails the test, so the label returns to x 320.
            if (label.Location.X + label.Size.Width  > 0 )
                label.Location = new Point( label.Location.X -1   , label.Location.Y  );
            else
                label.Location = new Point(this.Size.Width,label.Location.Y);
        }

        private void FlashMarquee_Resize(object sender, EventArgs e)
        {
            // Sets y to 3, replacing the designer's 0, and restarts the scroll at the right edge.
            label.Location = new Point(this.Size.Width,3);
        }


        #endregion

		#region Private Method

		#endregion		

		#region General Method

		#endregion

	}
}
