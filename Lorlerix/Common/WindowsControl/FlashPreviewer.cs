/*
 * A user control that previews one Flash movie item from a model. Assigning ReferFlashItem loads
 * the item's URL into the embedded player and shows its name, and shows a load progress bar that
 * timer4 fills while the movie is incomplete. When the player reports ready state 4, the control
 * sets up the slider and starts timer1, which once per second syncs the play button, slider, the
 * item's PlayFrame and the info marquee. Toolbar buttons and context menu items all route into the
 * same private playback methods; timer2 steps frames for fast forward and timer3 moves to the next
 * item in slideshow mode. AttachToModel must run before an item is assigned, because
 * EmptyFlashPlayer reads Model.MyConfig.
 */
namespace Lorlerix.Common.WindowsControl
{
	using System;
	using System.ComponentModel;
	using System.Drawing;
	using System.Drawing.Imaging;
	using System.Timers;
	using System.Web;
	using System.Windows.Forms;



	using Lorlerix.Common.Unit;

	using Lorlerix.FlashMagic;
	using Lorlerix.FlashMagic.Definition;
	using Lorlerix.FlashMagic.Common.WindowsControl;
	
	
	internal class FlashPreviewer : System.Windows.Forms.UserControl, IView
	{
		/// <summary>
		/// Set only by AttachToModel; item navigation, EmptyFlashPlayer and the website menu all
		/// read through it.
		/// </summary>
		private   IModel mModel;
		private System.Windows.Forms.ToolTip tipTool;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.CheckBox m_chkCheck;
		private MagicFlashPlayer m_flash;
		private System.Windows.Forms.Panel pnl;
		/// <summary>
		/// Polling timer for playback state, normally every 1000 ms. SpeedForword drops it to 100
		/// ms and every toolbar click sets it back to 1000. Like the other three timers,
		/// SynchronizingObject is this control, so its handler runs on the UI thread.
		/// </summary>
		private System.Timers.Timer timer1;
		private System.Windows.Forms.ToolBarButton toolBarButton3;
		private System.Windows.Forms.ToolBarButton toolBarButton7;
		private System.Windows.Forms.ToolBarButton toolBarButton6;
		private System.Windows.Forms.ToolBarButton toolBarButton5;
		private System.Windows.Forms.ToolBarButton toolBarButton4;
		private System.Windows.Forms.ToolBarButton toolBarButton8;
		private System.Windows.Forms.ToolBarButton toolBarButton1;
		private System.Windows.Forms.TrackBar Slide;
		private System.Windows.Forms.ToolBar PlayerControl;
		/// <summary>
		/// Fast-forward stepper with the default System.Timers interval; it is started only by
		/// SpeedForword.
		/// </summary>
		private System.Timers.Timer timer2;
		internal System.Windows.Forms.ImageList imageList1;
		private Panel panel2;
		private Panel panel3;
		private SaveFileDialog saveFileDialog1;
		private ToolBarButton toolBarButton9;
		private System.ComponentModel.IContainer components;
		private ToolBarButton toolBarButton11;
		private ToolBarButton toolBarButton12;
		private System.Windows.Forms.ToolBarButton toolBarButton10;
		private ToolBarButton toolBarButton13;
		/// <summary>
		/// Slideshow check, every 1000 ms; it is enabled only while the slideshow menu item is
		/// checked.
		/// </summary>
		private System.Timers.Timer timer3;
		private ToolBarButton toolBarButton2;
		private System.Windows.Forms.ToolBarButton toolBarButton14;
		private System.Windows.Forms.Label lblTitle;
		private System.Windows.Forms.Panel panel4;
		private Lorlerix.FlashMagic.Common.WindowsControl.FlashMarquee flashMarquee;
		private System.Windows.Forms.Label lblTime;
		/// <summary>
		/// Polls the load percentage into pbFlash until it reaches 100.
		/// </summary>
		private System.Timers.Timer timer4;
		private System.Windows.Forms.Panel pnlProcess;
		private System.Windows.Forms.ProgressBar pbFlash;
		private System.Windows.Forms.Label label1;
		private ContextMenuStrip contextMenuStrip1;
		private ToolStripMenuItem 循环ToolStripMenuItem;
		private ToolStripMenuItem 播放ToolStripMenuItem;
		private ToolStripMenuItem 自动播放跳过Flash影片中的暂停ToolStripMenuItem;
		private ToolStripSeparator toolStripSeparator1;
		private ToolStripMenuItem 上一个Flash影片ToolStripMenuItem;
		private ToolStripMenuItem 下一个Flash影片ToolStripMenuItem;
		private ToolStripMenuItem 幻灯片播放ToolStripMenuItem;
		private ToolStripMenuItem 双击切换全屏ToolStripMenuItem;
		private ToolStripMenuItem 退出全屏ToolStripMenuItem;
		private ToolStripSeparator toolStripSeparator3;
		private ToolStripSeparator toolStripSeparator4;
		private ToolStripSeparator toolStripSeparator7;
		private ToolStripSeparator toolStripSeparator8;
		private ToolStripMenuItem toolStripMenuItem2;
		private ToolStripMenuItem 隐藏控制栏ToolStripMenuItem;
		private ToolStripMenuItem 显示控制栏ToolStripMenuItem;
		private ToolStripMenuItem 最大化显示ToolStripMenuItem;
		private ToolStripMenuItem 正常显示ToolStripMenuItem;
		private ToolStripMenuItem toolStripMenuItem3;
		private ToolStripMenuItem 转到结尾ToolStripMenuItem;
		private ToolStripMenuItem 前进ToolStripMenuItem;
		private ToolStripMenuItem 后退ToolStripMenuItem;
		private ToolStripMenuItem 转到开始ToolStripMenuItem;
		private ToolStripSeparator toolStripSeparator2;
		private ToolStripMenuItem 快进ToolStripMenuItem;
		private ToolStripMenuItem 隐藏标题栏ToolStripMenuItem;
		private ToolStripMenuItem 显示标题栏ToolStripMenuItem;
		private ToolStripSeparator toolStripSeparator9;
		private ToolStripSeparator toolStripSeparator10;
		private ToolStripMenuItem toolStripMenuItem4;
		private ToolStripMenuItem 放大ToolStripMenuItem;
		private ToolStripMenuItem 缩小ToolStripMenuItem;
		private ToolStripSeparator toolStripSeparator11;
		private ToolStripMenuItem 品质ToolStripMenuItem;
		private ToolStripMenuItem 高ToolStripMenuItem;
		private ToolStripMenuItem 中ToolStripMenuItem;
		private ToolStripMenuItem 低ToolStripMenuItem;
		private ToolStripMenuItem 显示全部ToolStripMenuItem;
		private ToolStripSeparator toolStripSeparator5;
		private ToolStripMenuItem toolStripMenuItem5;
		private ToolStripMenuItem 提取当前帧的图片ToolStripMenuItem;
		private ToolStripMenuItem 打开Flash影片所在的网站ToolStripMenuItem;
		private ToolStripMenuItem toolStripMenuItem1;
		private ToolStripSeparator toolStripSeparator6;
		#region events
		public event System.EventHandler Exit; 
		public event System.EventHandler ShowFlashChanged; 
		#endregion
		/// <summary>
		/// Backing value for ShowSelectCheck; the constructor copies it onto the checkbox.
		/// </summary>
		bool m_ShowSelectCheck=true;
		/// <summary>
		/// Setting Checked raises CheckedChanged only when the value actually changes, which then
		/// writes IsSelected and raises MyClick.
		/// </summary>
		public void  DoSelect(bool Selected)
		{
			m_chkCheck.Checked =Selected;
		}

		#region props

		public BorderStyle ScreenBorderStyle
		{
			get
			{
				return panel1.BorderStyle;
			}
			set
			{
				panel1.BorderStyle=value;
			}
		}

		/// <summary>
		/// Starts as an empty FlashItem, so handlers that dereference ReferFlashItem work before
		/// any item is assigned.
		/// </summary>
		Lorlerix.FlashMagic.Definition.FlashItem m_flashItem =new FlashItem();

		/// <summary>当前选中的Flash对象
		/// Get or Set the Property of the refer flash item
		/// </summary>
		public Lorlerix.FlashMagic.Definition.FlashItem ReferFlashItem
		{
			get
			{
				return m_flashItem;
			}
			set
			{
				// A null item, or a call on a disposed control, is still stored but leaves the
				// player untouched.
				m_flashItem=value;
				if(m_flashItem==null||this.IsDisposed) return;
				// EmptyFlashPlayer stops all four timers first, so no handler runs against the
				// previous movie while the new one loads.
				EmptyFlashPlayer();
				this.tipTool.SetToolTip(m_flash,m_flashItem.Url);
				m_flash.Movie=m_flashItem.Url;
				m_flash.ScaleMode=0;
				m_flash.BringToFront();
				// EmptyFlashPlayer disabled timer3, so slideshow mode survives item changes only
				// through this re-enable.
				timer3.Enabled=this.幻灯片播放ToolStripMenuItem.Checked;//是否自动播放
				// With the control bar hidden, a newly assigned movie starts stopped.
				if(!this.ShowFlashControler) StopFlash();
				lblTitle.Text=m_flashItem.Name;
				
				// Checked right after Movie is set. A partly loaded movie swaps the control bar
				// for the progress panel until the ready-state handler restores it, and it
				// restores it only when ShowFlashControler is true.
				if(this.m_flash.PercentLoaded()!=100)
				{
					pbFlash.Value=0;
					this.pnlProcess.Visible=true;
					this.pnl.Visible=false;
					this.pnl.Enabled=false;
					timer4.Enabled=true;
					flashMarquee.Text="";
					lblTime.Text="";
				}
				
			}
		}
		/// <summary>
		/// The whole-second count is truncated. For example, frame 375 at 12 frames per second
		/// gives 31 seconds, which formats as "00:00:31".
		/// </summary>
		private string ConvertFrameNumToTime(int FrameNum)
		{
			TimeSpan ts=new TimeSpan(0,0,(int)(FrameNum/this.ReferFlashItem.FrameRate));
			return ts.ToString();
		}
		/// <summary>
		/// 是否是游戏模式,游戏模式下不自动跳过暂停,不能通过双击窗口切换全屏
		/// </summary>
		/// <param name="isGameModel"></param>
		public void SetIsGameModel(bool isGameModel)
		{
			// Game mode unchecks both options. timer1 reads the first to restart paused movies,
			// and m_flash_DoubleClickMe reads the second.
			自动播放跳过Flash影片中的暂停ToolStripMenuItem.Checked=!isGameModel;
			this.双击切换全屏ToolStripMenuItem.Checked = !isGameModel;
		}

		/// <summary>
		/// 是否显示选择框
		/// </summary>
		[DefaultValue(true),
		Description("是否显示选择框")]
		public bool ShowSelectCheck
		{
			get
			{
				return m_ShowSelectCheck;
			}
			set
			{
				m_ShowSelectCheck=value;
				m_chkCheck.Visible=value;
				// The checkbox sits in the title panel, so changing this setting always makes the
				// title bar visible as well.
				ShowTitle=true;
			}
		}
		bool IsShowTitle=true;
		/// <summary>
		/// 是否显示标题
		/// </summary>
		public bool ShowTitle
		{
			get
			{
				return IsShowTitle;
			}
			set
			{
				IsShowTitle=value;
				// panel2 holds both the title label and the selection checkbox.
				this.panel2.Visible=value;
			}
		}
		bool IsShowFlashControl=false;
		/// <summary>
		/// 是否显示控制条
		/// </summary>
		[Description("是否显示控制器"),
		DefaultValue(false)]
		public bool ShowFlashControler
		{
			get
			{
				return IsShowFlashControl;
			}
			set
			{
				IsShowFlashControl=value;
				// Besides showing the bar, this flag decides whether the ready-state handler sets
				// up the slider and timer1, and whether a newly assigned movie is stopped.
				pnl.Visible=value;
			}
		}
		bool IsShowFlashPoupMenu=false;
		/// <summary>
		/// 是否显示弹出菜单
		/// </summary>
		[DefaultValue(false),
		Description("是否显示弹出菜单")]
		public bool ShowFlashPoupMenu
		{
			get
			{
				return IsShowFlashPoupMenu;
			}
			set
			{
				// Read once in the Load handler to attach the menu strip, and again each time the
				// player raises PopUpMenu.
				IsShowFlashPoupMenu=value;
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
				// panel3 hosts the player, so its background is kept in step with the control's.
				this.panel3.BackColor=value;
				base.BackColor=value;
			}
		}
		#endregion

		#region Ctor and Dispose
		public FlashPreviewer()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
			// The designer does not set the checkbox visibility, so the field default is applied
			// here.
			this.m_chkCheck.Visible=m_ShowSelectCheck;
			// OnReadyStateChange is subscribed once, by the designer code.
			
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// components owns the tooltip, image list and context menu strip; disposing it
			// releases them.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#endregion

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FlashPreviewer));
			this.tipTool = new System.Windows.Forms.ToolTip(this.components);
			this.panel1 = new System.Windows.Forms.Panel();
			this.panel3 = new System.Windows.Forms.Panel();
			this.m_flash = new MagicFlashPlayer();
			this.panel2 = new System.Windows.Forms.Panel();
			this.lblTitle = new System.Windows.Forms.Label();
			this.m_chkCheck = new System.Windows.Forms.CheckBox();
			this.pnl = new System.Windows.Forms.Panel();
			this.panel4 = new System.Windows.Forms.Panel();
			this.flashMarquee = new Lorlerix.FlashMagic.Common.WindowsControl.FlashMarquee();
			this.lblTime = new System.Windows.Forms.Label();
			this.Slide = new System.Windows.Forms.TrackBar();
			this.PlayerControl = new System.Windows.Forms.ToolBar();
			this.toolBarButton1 = new System.Windows.Forms.ToolBarButton();
			this.toolBarButton3 = new System.Windows.Forms.ToolBarButton();
			this.toolBarButton5 = new System.Windows.Forms.ToolBarButton();
			this.toolBarButton6 = new System.Windows.Forms.ToolBarButton();
			this.toolBarButton7 = new System.Windows.Forms.ToolBarButton();
			this.toolBarButton9 = new System.Windows.Forms.ToolBarButton();
			this.toolBarButton8 = new System.Windows.Forms.ToolBarButton();
			this.toolBarButton4 = new System.Windows.Forms.ToolBarButton();
			this.toolBarButton11 = new System.Windows.Forms.ToolBarButton();
			this.toolBarButton10 = new System.Windows.Forms.ToolBarButton();
			this.toolBarButton13 = new System.Windows.Forms.ToolBarButton();
			this.toolBarButton12 = new System.Windows.Forms.ToolBarButton();
			this.toolBarButton2 = new System.Windows.Forms.ToolBarButton();
			this.toolBarButton14 = new System.Windows.Forms.ToolBarButton();
			this.imageList1 = new System.Windows.Forms.ImageList(this.components);
			this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.播放ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
			this.循环ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.自动播放跳过Flash影片中的暂停ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.双击切换全屏ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.下一个Flash影片ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.上一个Flash影片ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.幻灯片播放ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
			this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripMenuItem();
			this.转到结尾ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.前进ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.后退ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.转到开始ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
			this.快进ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
			this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
			this.隐藏标题栏ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.显示标题栏ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator9 = new System.Windows.Forms.ToolStripSeparator();
			this.显示控制栏ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.隐藏控制栏ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator10 = new System.Windows.Forms.ToolStripSeparator();
			this.最大化显示ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.正常显示ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator8 = new System.Windows.Forms.ToolStripSeparator();
			this.toolStripMenuItem4 = new System.Windows.Forms.ToolStripMenuItem();
			this.放大ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.缩小ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.显示全部ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator11 = new System.Windows.Forms.ToolStripSeparator();
			this.品质ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.高ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.中ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.低ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
			this.toolStripMenuItem5 = new System.Windows.Forms.ToolStripMenuItem();
			this.提取当前帧的图片ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.打开Flash影片所在的网站ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
			this.退出全屏ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.timer1 = new System.Timers.Timer();
			this.timer2 = new System.Timers.Timer();
			this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
			this.timer3 = new System.Timers.Timer();
			this.timer4 = new System.Timers.Timer();
			this.pnlProcess = new System.Windows.Forms.Panel();
			this.pbFlash = new System.Windows.Forms.ProgressBar();
			this.label1 = new System.Windows.Forms.Label();
			this.panel1.SuspendLayout();
			this.panel3.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.m_flash)).BeginInit();
			this.panel2.SuspendLayout();
			this.pnl.SuspendLayout();
			this.panel4.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.Slide)).BeginInit();
			this.contextMenuStrip1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.timer1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.timer2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.timer3)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.timer4)).BeginInit();
			this.pnlProcess.SuspendLayout();
			this.SuspendLayout();
			// 
			// panel1
			// 
			this.panel1.BackColor = System.Drawing.SystemColors.Window;
			this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panel1.Controls.Add(this.panel3);
			this.panel1.Controls.Add(this.panel2);
			this.panel1.Controls.Add(this.pnl);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel1.ForeColor = System.Drawing.SystemColors.MenuText;
			this.panel1.Location = new System.Drawing.Point(0, 0);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(280, 256);
			this.panel1.TabIndex = 0;
			// 
			// panel3
			// 
			this.panel3.BackColor = System.Drawing.SystemColors.Control;
			this.panel3.Controls.Add(this.m_flash);
			this.panel3.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel3.Location = new System.Drawing.Point(0, 16);
			this.panel3.Name = "panel3";
			this.panel3.Size = new System.Drawing.Size(278, 166);
			this.panel3.TabIndex = 9;
			this.panel3.Click += new System.EventHandler(this.panel3_Click);
			this.panel3.DoubleClick += new System.EventHandler(this.panel3_DoubleClick);
			// 
			// m_flash
			// 
			this.m_flash.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
			| System.Windows.Forms.AnchorStyles.Left)
			| System.Windows.Forms.AnchorStyles.Right)));
			this.m_flash.Enabled = true;
			this.m_flash.ForeColor = System.Drawing.SystemColors.MenuText;
			this.m_flash.Location = new System.Drawing.Point(6, 6);
			this.m_flash.Name = "m_flash";
			this.m_flash.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("m_flash.OcxState")));
			this.m_flash.Size = new System.Drawing.Size(266, 154);
			this.m_flash.TabIndex = 6;
			this.m_flash.TabStop = false;
			this.m_flash.PopUpMenu += new System.EventHandler(this.m_flash_PopUpMenu);
			this.m_flash.ClickMe += new System.EventHandler(this.m_flash_ClickMe);
			this.m_flash.DoubleClickMe += new System.EventHandler(this.m_flash_DoubleClickMe);
			this.m_flash.OnReadyStateChange += new AxShockwaveFlashObjects._IShockwaveFlashEvents_OnReadyStateChangeEventHandler(this.m_flash_OnReadyStateChange);
			// 
			// panel2
			// 
			this.panel2.BackColor = System.Drawing.SystemColors.Control;
			this.panel2.Controls.Add(this.lblTitle);
			this.panel2.Controls.Add(this.m_chkCheck);
			this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel2.Location = new System.Drawing.Point(0, 0);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(278, 16);
			this.panel2.TabIndex = 8;
			// 
			// lblTitle
			// 
			this.lblTitle.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
			| System.Windows.Forms.AnchorStyles.Right)));
			this.lblTitle.BackColor = System.Drawing.SystemColors.Control;
			this.lblTitle.ForeColor = System.Drawing.SystemColors.ControlText;
			this.lblTitle.Location = new System.Drawing.Point(32, 1);
			this.lblTitle.Name = "lblTitle";
			this.lblTitle.Size = new System.Drawing.Size(278, 15);
			this.lblTitle.TabIndex = 6;
			this.lblTitle.Click += new System.EventHandler(this.lblTitle_Click);
			this.lblTitle.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			// 
			// m_chkCheck
			// 
			this.m_chkCheck.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.m_chkCheck.Location = new System.Drawing.Point(4, 0);
			this.m_chkCheck.Name = "m_chkCheck";
			this.m_chkCheck.Size = new System.Drawing.Size(16, 16);
			this.m_chkCheck.TabIndex = 4;
			this.m_chkCheck.TabStop = false;
			this.m_chkCheck.CheckedChanged += new System.EventHandler(this.m_chkCheck_CheckedChanged);
			// 
			// pnl
			// 
			this.pnl.Controls.Add(this.panel4);
			this.pnl.Controls.Add(this.Slide);
			this.pnl.Controls.Add(this.PlayerControl);
			this.pnl.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.pnl.Enabled = false;
			this.pnl.Location = new System.Drawing.Point(0, 182);
			this.pnl.Name = "pnl";
			this.pnl.Size = new System.Drawing.Size(278, 72);
			this.pnl.TabIndex = 7;
			this.pnl.Visible = false;
			// 
			// panel4
			// 
			this.panel4.BackColor = System.Drawing.SystemColors.Control;
			this.panel4.Controls.Add(this.flashMarquee);
			this.panel4.Controls.Add(this.lblTime);
			this.panel4.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panel4.Location = new System.Drawing.Point(0, 24);
			this.panel4.Name = "panel4";
			this.panel4.Size = new System.Drawing.Size(278, 20);
			this.panel4.TabIndex = 19;
			// 
			// flashMarquee
			// 
			this.flashMarquee.BackColor = System.Drawing.SystemColors.Control;
			this.flashMarquee.Dock = System.Windows.Forms.DockStyle.Fill;
			this.flashMarquee.Interval = 50;
			this.flashMarquee.Location = new System.Drawing.Point(0, 0);
			this.flashMarquee.Name = "flashMarquee";
			this.flashMarquee.Size = new System.Drawing.Size(278, 20);
			this.flashMarquee.TabIndex = 19;
			// 
			// lblTime
			// 
			this.lblTime.AutoSize = true;
			this.lblTime.BackColor = System.Drawing.SystemColors.Control;
			this.lblTime.Dock = System.Windows.Forms.DockStyle.Right;
			this.lblTime.Location = new System.Drawing.Point(278, 0);
			this.lblTime.Name = "lblTime";
			this.lblTime.Size = new System.Drawing.Size(0, 12);
			this.lblTime.TabIndex = 20;
			this.lblTime.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// Slide
			// 
			this.Slide.BackColor = System.Drawing.SystemColors.Control;
			this.Slide.Dock = System.Windows.Forms.DockStyle.Top;
			this.Slide.Enabled = false;
			this.Slide.Location = new System.Drawing.Point(0, 0);
			this.Slide.Name = "Slide";
			this.Slide.Size = new System.Drawing.Size(278, 42);
			this.Slide.TabIndex = 16;
			this.Slide.TickStyle = System.Windows.Forms.TickStyle.None;
			this.Slide.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Slide_MouseDown);
			this.Slide.MouseUp += new System.Windows.Forms.MouseEventHandler(this.trackBar1_MouseUp);
			this.Slide.Scroll += new System.EventHandler(this.Slide_Scroll);
			// 
			// PlayerControl
			// 
			this.PlayerControl.Appearance = System.Windows.Forms.ToolBarAppearance.Flat;
			this.PlayerControl.Buttons.AddRange(new System.Windows.Forms.ToolBarButton[] {
            this.toolBarButton1,
            this.toolBarButton3,
            this.toolBarButton5,
            this.toolBarButton6,
            this.toolBarButton7,
            this.toolBarButton9,
            this.toolBarButton8,
            this.toolBarButton4,
            this.toolBarButton11,
            this.toolBarButton10,
            this.toolBarButton13,
            this.toolBarButton12,
            this.toolBarButton2,
            this.toolBarButton14});
			this.PlayerControl.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.PlayerControl.DropDownArrows = true;
			this.PlayerControl.ImageList = this.imageList1;
			this.PlayerControl.Location = new System.Drawing.Point(0, 44);
			this.PlayerControl.Name = "PlayerControl";
			this.PlayerControl.ShowToolTips = true;
			this.PlayerControl.Size = new System.Drawing.Size(278, 28);
			this.PlayerControl.TabIndex = 17;
			this.PlayerControl.Wrappable = false;
			this.PlayerControl.ButtonClick += new System.Windows.Forms.ToolBarButtonClickEventHandler(this.toolBar1_ButtonClick);
			// 
			// toolBarButton1
			// 
			this.toolBarButton1.ImageIndex = 6;
			this.toolBarButton1.Name = "toolBarButton1";
			this.toolBarButton1.Tag = "1";
			this.toolBarButton1.ToolTipText = "播放";
			// 
			// toolBarButton3
			// 
			this.toolBarButton3.ImageIndex = 2;
			this.toolBarButton3.Name = "toolBarButton3";
			this.toolBarButton3.Tag = "3";
			this.toolBarButton3.ToolTipText = "转到结尾";
			// 
			// toolBarButton5
			// 
			this.toolBarButton5.ImageIndex = 3;
			this.toolBarButton5.Name = "toolBarButton5";
			this.toolBarButton5.Tag = "4";
			this.toolBarButton5.ToolTipText = "前进";
			// 
			// toolBarButton6
			// 
			this.toolBarButton6.ImageIndex = 5;
			this.toolBarButton6.Name = "toolBarButton6";
			this.toolBarButton6.Tag = "5";
			this.toolBarButton6.ToolTipText = "后退";
			// 
			// toolBarButton7
			// 
			this.toolBarButton7.ImageIndex = 4;
			this.toolBarButton7.Name = "toolBarButton7";
			this.toolBarButton7.Tag = "6";
			this.toolBarButton7.ToolTipText = "转到开始";
			// 
			// toolBarButton9
			// 
			this.toolBarButton9.ImageIndex = 8;
			this.toolBarButton9.Name = "toolBarButton9";
			this.toolBarButton9.Tag = "8";
			this.toolBarButton9.ToolTipText = "快进";
			// 
			// toolBarButton8
			// 
			this.toolBarButton8.Name = "toolBarButton8";
			this.toolBarButton8.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			// 
			// toolBarButton4
			// 
			this.toolBarButton4.ImageIndex = 1;
			this.toolBarButton4.Name = "toolBarButton4";
			this.toolBarButton4.Tag = "7";
			this.toolBarButton4.ToolTipText = "提取当前帧的图片";
			// 
			// toolBarButton11
			// 
			this.toolBarButton11.Name = "toolBarButton11";
			this.toolBarButton11.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			// 
			// toolBarButton10
			// 
			this.toolBarButton10.ImageIndex = 10;
			this.toolBarButton10.Name = "toolBarButton10";
			this.toolBarButton10.Tag = "up";
			this.toolBarButton10.ToolTipText = "上一个影片";
			// 
			// toolBarButton13
			// 
			this.toolBarButton13.ImageIndex = 11;
			this.toolBarButton13.Name = "toolBarButton13";
			this.toolBarButton13.Tag = "down";
			this.toolBarButton13.ToolTipText = "下一个影片";
			// 
			// toolBarButton12
			// 
			this.toolBarButton12.ImageIndex = 9;
			this.toolBarButton12.Name = "toolBarButton12";
			this.toolBarButton12.Tag = "slide";
			this.toolBarButton12.ToolTipText = "幻灯片播放";
			// 
			// toolBarButton2
			// 
			this.toolBarButton2.Name = "toolBarButton2";
			this.toolBarButton2.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			// 
			// toolBarButton14
			// 
			this.toolBarButton14.ImageIndex = 12;
			this.toolBarButton14.Name = "toolBarButton14";
			this.toolBarButton14.Tag = "exit";
			this.toolBarButton14.ToolTipText = "退出";
			// 
			// imageList1
			// 
			this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
			this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
			this.imageList1.Images.SetKeyName(0, "");
			this.imageList1.Images.SetKeyName(1, "");
			this.imageList1.Images.SetKeyName(2, "");
			this.imageList1.Images.SetKeyName(3, "");
			this.imageList1.Images.SetKeyName(4, "");
			this.imageList1.Images.SetKeyName(5, "");
			this.imageList1.Images.SetKeyName(6, "");
			this.imageList1.Images.SetKeyName(7, "");
			this.imageList1.Images.SetKeyName(8, "");
			this.imageList1.Images.SetKeyName(9, "");
			this.imageList1.Images.SetKeyName(10, "");
			this.imageList1.Images.SetKeyName(11, "");
			this.imageList1.Images.SetKeyName(12, "");
			// 
			// contextMenuStrip1
			// 
			this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.播放ToolStripMenuItem,
            this.toolStripSeparator6,
            this.循环ToolStripMenuItem,
            this.自动播放跳过Flash影片中的暂停ToolStripMenuItem,
            this.双击切换全屏ToolStripMenuItem,
            this.toolStripSeparator1,
            this.下一个Flash影片ToolStripMenuItem,
            this.上一个Flash影片ToolStripMenuItem,
            this.幻灯片播放ToolStripMenuItem,
            this.toolStripSeparator7,
            this.toolStripMenuItem3,
            this.toolStripSeparator3,
            this.toolStripMenuItem2,
            this.toolStripSeparator8,
            this.toolStripMenuItem4,
            this.toolStripSeparator5,
            this.toolStripMenuItem5,
            this.toolStripSeparator4,
            this.退出全屏ToolStripMenuItem});
			this.contextMenuStrip1.Name = "contextMenuStrip1";
			this.contextMenuStrip1.Size = new System.Drawing.Size(269, 310);
			this.contextMenuStrip1.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStrip1_Opening);
			// 
			// 播放ToolStripMenuItem
			// 
			this.播放ToolStripMenuItem.Name = "播放ToolStripMenuItem";
			this.播放ToolStripMenuItem.Size = new System.Drawing.Size(268, 22);
			this.播放ToolStripMenuItem.Text = "播放";
			this.播放ToolStripMenuItem.Click += new System.EventHandler(this.播放ToolStripMenuItem_Click);
			// 
			// toolStripSeparator6
			// 
			this.toolStripSeparator6.Name = "toolStripSeparator6";
			this.toolStripSeparator6.Size = new System.Drawing.Size(265, 6);
			// 
			// 循环ToolStripMenuItem
			// 
			this.循环ToolStripMenuItem.Checked = true;
			this.循环ToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
			this.循环ToolStripMenuItem.Name = "循环ToolStripMenuItem";
			this.循环ToolStripMenuItem.Size = new System.Drawing.Size(268, 22);
			this.循环ToolStripMenuItem.Text = "循环";
			this.循环ToolStripMenuItem.Click += new System.EventHandler(this.循环ToolStripMenuItem_Click);
			// 
			// 自动播放跳过Flash影片中的暂停ToolStripMenuItem
			// 
			this.自动播放跳过Flash影片中的暂停ToolStripMenuItem.Checked = true;
			this.自动播放跳过Flash影片中的暂停ToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
			this.自动播放跳过Flash影片中的暂停ToolStripMenuItem.Name = "自动播放跳过Flash影片中的暂停ToolStripMenuItem";
			this.自动播放跳过Flash影片中的暂停ToolStripMenuItem.Size = new System.Drawing.Size(268, 22);
			this.自动播放跳过Flash影片中的暂停ToolStripMenuItem.Text = "自动播放（跳过Flash影片中的暂停）";
			this.自动播放跳过Flash影片中的暂停ToolStripMenuItem.Click += new System.EventHandler(this.自动播放跳过Flash影片中的暂停ToolStripMenuItem_Click);
			// 
			// 双击切换全屏ToolStripMenuItem
			// 
			this.双击切换全屏ToolStripMenuItem.Checked = true;
			this.双击切换全屏ToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
			this.双击切换全屏ToolStripMenuItem.Name = "双击切换全屏ToolStripMenuItem";
			this.双击切换全屏ToolStripMenuItem.Size = new System.Drawing.Size(268, 22);
			this.双击切换全屏ToolStripMenuItem.Text = "双击切换全屏";
			this.双击切换全屏ToolStripMenuItem.Click += new System.EventHandler(this.双击切换全屏ToolStripMenuItem_Click);
			// 
			// toolStripSeparator1
			// 
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			this.toolStripSeparator1.Size = new System.Drawing.Size(265, 6);
			// 
			// 下一个Flash影片ToolStripMenuItem
			// 
			this.下一个Flash影片ToolStripMenuItem.Name = "下一个Flash影片ToolStripMenuItem";
			this.下一个Flash影片ToolStripMenuItem.Size = new System.Drawing.Size(268, 22);
			this.下一个Flash影片ToolStripMenuItem.Text = "下一个Flash影片";
			this.下一个Flash影片ToolStripMenuItem.Click += new System.EventHandler(this.下一个Flash影片ToolStripMenuItem_Click);
			// 
			// 上一个Flash影片ToolStripMenuItem
			// 
			this.上一个Flash影片ToolStripMenuItem.Name = "上一个Flash影片ToolStripMenuItem";
			this.上一个Flash影片ToolStripMenuItem.Size = new System.Drawing.Size(268, 22);
			this.上一个Flash影片ToolStripMenuItem.Text = "上一个Flash影片";
			this.上一个Flash影片ToolStripMenuItem.Click += new System.EventHandler(this.上一个Flash影片ToolStripMenuItem_Click);
			// 
			// 幻灯片播放ToolStripMenuItem
			// 
			this.幻灯片播放ToolStripMenuItem.Name = "幻灯片播放ToolStripMenuItem";
			this.幻灯片播放ToolStripMenuItem.Size = new System.Drawing.Size(268, 22);
			this.幻灯片播放ToolStripMenuItem.Text = "幻灯片播放";
			this.幻灯片播放ToolStripMenuItem.Click += new System.EventHandler(this.幻灯片播放ToolStripMenuItem_Click);
			// 
			// toolStripSeparator7
			// 
			this.toolStripSeparator7.Name = "toolStripSeparator7";
			this.toolStripSeparator7.Size = new System.Drawing.Size(265, 6);
			// 
			// toolStripMenuItem3
			// 
			this.toolStripMenuItem3.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.转到结尾ToolStripMenuItem,
            this.前进ToolStripMenuItem,
            this.后退ToolStripMenuItem,
            this.转到开始ToolStripMenuItem,
            this.toolStripSeparator2,
            this.快进ToolStripMenuItem});
			this.toolStripMenuItem3.Name = "toolStripMenuItem3";
			this.toolStripMenuItem3.Size = new System.Drawing.Size(268, 22);
			this.toolStripMenuItem3.Text = "播放控制";
			// 
			// 转到结尾ToolStripMenuItem
			// 
			this.转到结尾ToolStripMenuItem.Name = "转到结尾ToolStripMenuItem";
			this.转到结尾ToolStripMenuItem.Size = new System.Drawing.Size(118, 22);
			this.转到结尾ToolStripMenuItem.Text = "转到结尾";
			this.转到结尾ToolStripMenuItem.Click += new System.EventHandler(this.转到结尾ToolStripMenuItem_Click);
			// 
			// 前进ToolStripMenuItem
			// 
			this.前进ToolStripMenuItem.Name = "前进ToolStripMenuItem";
			this.前进ToolStripMenuItem.Size = new System.Drawing.Size(118, 22);
			this.前进ToolStripMenuItem.Text = "前进";
			this.前进ToolStripMenuItem.Click += new System.EventHandler(this.前进ToolStripMenuItem_Click);
			// 
			// 后退ToolStripMenuItem
			// 
			this.后退ToolStripMenuItem.Name = "后退ToolStripMenuItem";
			this.后退ToolStripMenuItem.Size = new System.Drawing.Size(118, 22);
			this.后退ToolStripMenuItem.Text = "后退";
			this.后退ToolStripMenuItem.Click += new System.EventHandler(this.后退ToolStripMenuItem_Click);
			// 
			// 转到开始ToolStripMenuItem
			// 
			this.转到开始ToolStripMenuItem.Name = "转到开始ToolStripMenuItem";
			this.转到开始ToolStripMenuItem.Size = new System.Drawing.Size(118, 22);
			this.转到开始ToolStripMenuItem.Text = "转到开始";
			this.转到开始ToolStripMenuItem.Click += new System.EventHandler(this.转到开始ToolStripMenuItem_Click);
			// 
			// toolStripSeparator2
			// 
			this.toolStripSeparator2.Name = "toolStripSeparator2";
			this.toolStripSeparator2.Size = new System.Drawing.Size(115, 6);
			// 
			// 快进ToolStripMenuItem
			// 
			this.快进ToolStripMenuItem.Name = "快进ToolStripMenuItem";
			this.快进ToolStripMenuItem.Size = new System.Drawing.Size(118, 22);
			this.快进ToolStripMenuItem.Text = "快进";
			this.快进ToolStripMenuItem.Click += new System.EventHandler(this.快进ToolStripMenuItem_Click);
			// 
			// toolStripSeparator3
			// 
			this.toolStripSeparator3.Name = "toolStripSeparator3";
			this.toolStripSeparator3.Size = new System.Drawing.Size(265, 6);
			// 
			// toolStripMenuItem2
			// 
			this.toolStripMenuItem2.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.隐藏标题栏ToolStripMenuItem,
            this.显示标题栏ToolStripMenuItem,
            this.toolStripSeparator9,
            this.显示控制栏ToolStripMenuItem,
            this.隐藏控制栏ToolStripMenuItem,
            this.toolStripSeparator10,
            this.最大化显示ToolStripMenuItem,
            this.正常显示ToolStripMenuItem});
			this.toolStripMenuItem2.Name = "toolStripMenuItem2";
			this.toolStripMenuItem2.Size = new System.Drawing.Size(268, 22);
			this.toolStripMenuItem2.Text = "显示控制";
			// 
			// 隐藏标题栏ToolStripMenuItem
			// 
			this.隐藏标题栏ToolStripMenuItem.Name = "隐藏标题栏ToolStripMenuItem";
			this.隐藏标题栏ToolStripMenuItem.Size = new System.Drawing.Size(130, 22);
			this.隐藏标题栏ToolStripMenuItem.Text = "隐藏标题栏";
			this.隐藏标题栏ToolStripMenuItem.Click += new System.EventHandler(this.隐藏标题栏ToolStripMenuItem_Click);
			// 
			// 显示标题栏ToolStripMenuItem
			// 
			this.显示标题栏ToolStripMenuItem.Name = "显示标题栏ToolStripMenuItem";
			this.显示标题栏ToolStripMenuItem.Size = new System.Drawing.Size(130, 22);
			this.显示标题栏ToolStripMenuItem.Text = "显示标题栏";
			this.显示标题栏ToolStripMenuItem.Click += new System.EventHandler(this.显示标题栏ToolStripMenuItem_Click);
			// 
			// toolStripSeparator9
			// 
			this.toolStripSeparator9.Name = "toolStripSeparator9";
			this.toolStripSeparator9.Size = new System.Drawing.Size(127, 6);
			// 
			// 显示控制栏ToolStripMenuItem
			// 
			this.显示控制栏ToolStripMenuItem.Name = "显示控制栏ToolStripMenuItem";
			this.显示控制栏ToolStripMenuItem.Size = new System.Drawing.Size(130, 22);
			this.显示控制栏ToolStripMenuItem.Text = "显示控制栏";
			this.显示控制栏ToolStripMenuItem.Click += new System.EventHandler(this.显示控制栏ToolStripMenuItem_Click);
			// 
			// 隐藏控制栏ToolStripMenuItem
			// 
			this.隐藏控制栏ToolStripMenuItem.Name = "隐藏控制栏ToolStripMenuItem";
			this.隐藏控制栏ToolStripMenuItem.Size = new System.Drawing.Size(130, 22);
			this.隐藏控制栏ToolStripMenuItem.Text = "隐藏控制栏";
			this.隐藏控制栏ToolStripMenuItem.Click += new System.EventHandler(this.隐藏控制栏ToolStripMenuItem_Click);
			// 
			// toolStripSeparator10
			// 
			this.toolStripSeparator10.Name = "toolStripSeparator10";
			this.toolStripSeparator10.Size = new System.Drawing.Size(127, 6);
			// 
			// 最大化显示ToolStripMenuItem
			// 
			this.最大化显示ToolStripMenuItem.Name = "最大化显示ToolStripMenuItem";
			this.最大化显示ToolStripMenuItem.Size = new System.Drawing.Size(130, 22);
			this.最大化显示ToolStripMenuItem.Text = "最大化显示";
			this.最大化显示ToolStripMenuItem.Click += new System.EventHandler(this.最大化显示ToolStripMenuItem_Click);
			// 
			// 正常显示ToolStripMenuItem
			// 
			this.正常显示ToolStripMenuItem.Name = "正常显示ToolStripMenuItem";
			this.正常显示ToolStripMenuItem.Size = new System.Drawing.Size(130, 22);
			this.正常显示ToolStripMenuItem.Text = "正常显示";
			this.正常显示ToolStripMenuItem.Click += new System.EventHandler(this.正常显示ToolStripMenuItem_Click);
			// 
			// toolStripSeparator8
			// 
			this.toolStripSeparator8.Name = "toolStripSeparator8";
			this.toolStripSeparator8.Size = new System.Drawing.Size(265, 6);
			// 
			// toolStripMenuItem4
			// 
			this.toolStripMenuItem4.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.放大ToolStripMenuItem,
            this.缩小ToolStripMenuItem,
            this.显示全部ToolStripMenuItem,
            this.toolStripSeparator11,
            this.品质ToolStripMenuItem});
			this.toolStripMenuItem4.Name = "toolStripMenuItem4";
			this.toolStripMenuItem4.Size = new System.Drawing.Size(268, 22);
			this.toolStripMenuItem4.Text = "Flash影片控制";
			// 
			// 放大ToolStripMenuItem
			// 
			this.放大ToolStripMenuItem.Name = "放大ToolStripMenuItem";
			this.放大ToolStripMenuItem.Size = new System.Drawing.Size(118, 22);
			this.放大ToolStripMenuItem.Text = "放大";
			this.放大ToolStripMenuItem.Click += new System.EventHandler(this.放大ToolStripMenuItem_Click);
			// 
			// 缩小ToolStripMenuItem
			// 
			this.缩小ToolStripMenuItem.Name = "缩小ToolStripMenuItem";
			this.缩小ToolStripMenuItem.Size = new System.Drawing.Size(118, 22);
			this.缩小ToolStripMenuItem.Text = "缩小";
			this.缩小ToolStripMenuItem.Click += new System.EventHandler(this.缩小ToolStripMenuItem_Click);
			// 
			// 显示全部ToolStripMenuItem
			// 
			this.显示全部ToolStripMenuItem.Name = "显示全部ToolStripMenuItem";
			this.显示全部ToolStripMenuItem.Size = new System.Drawing.Size(118, 22);
			this.显示全部ToolStripMenuItem.Text = "显示全部";
			this.显示全部ToolStripMenuItem.Click += new System.EventHandler(this.显示全部ToolStripMenuItem_Click);
			// 
			// toolStripSeparator11
			// 
			this.toolStripSeparator11.Name = "toolStripSeparator11";
			this.toolStripSeparator11.Size = new System.Drawing.Size(115, 6);
			// 
			// 品质ToolStripMenuItem
			// 
			this.品质ToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.高ToolStripMenuItem,
            this.中ToolStripMenuItem,
            this.低ToolStripMenuItem});
			this.品质ToolStripMenuItem.Name = "品质ToolStripMenuItem";
			this.品质ToolStripMenuItem.Size = new System.Drawing.Size(118, 22);
			this.品质ToolStripMenuItem.Text = "品质";
			// 
			// 高ToolStripMenuItem
			// 
			this.高ToolStripMenuItem.Checked = true;
			this.高ToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
			this.高ToolStripMenuItem.Name = "高ToolStripMenuItem";
			this.高ToolStripMenuItem.Size = new System.Drawing.Size(82, 22);
			this.高ToolStripMenuItem.Text = "高";
			this.高ToolStripMenuItem.Click += new System.EventHandler(this.高ToolStripMenuItem_Click);
			// 
			// 中ToolStripMenuItem
			// 
			this.中ToolStripMenuItem.Name = "中ToolStripMenuItem";
			this.中ToolStripMenuItem.Size = new System.Drawing.Size(82, 22);
			this.中ToolStripMenuItem.Text = "中";
			this.中ToolStripMenuItem.Click += new System.EventHandler(this.中ToolStripMenuItem_Click);
			// 
			// 低ToolStripMenuItem
			// 
			this.低ToolStripMenuItem.Name = "低ToolStripMenuItem";
			this.低ToolStripMenuItem.Size = new System.Drawing.Size(82, 22);
			this.低ToolStripMenuItem.Text = "低";
			this.低ToolStripMenuItem.Click += new System.EventHandler(this.低ToolStripMenuItem_Click);
			// 
			// toolStripSeparator5
			// 
			this.toolStripSeparator5.Name = "toolStripSeparator5";
			this.toolStripSeparator5.Size = new System.Drawing.Size(265, 6);
			// 
			// toolStripMenuItem5
			// 
			this.toolStripMenuItem5.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.提取当前帧的图片ToolStripMenuItem,
            this.打开Flash影片所在的网站ToolStripMenuItem,
            this.toolStripMenuItem1});
			this.toolStripMenuItem5.Name = "toolStripMenuItem5";
			this.toolStripMenuItem5.Size = new System.Drawing.Size(268, 22);
			this.toolStripMenuItem5.Text = "工具箱";
			// 
			// 提取当前帧的图片ToolStripMenuItem
			// 
			this.提取当前帧的图片ToolStripMenuItem.Name = "提取当前帧的图片ToolStripMenuItem";
			this.提取当前帧的图片ToolStripMenuItem.Size = new System.Drawing.Size(208, 22);
			this.提取当前帧的图片ToolStripMenuItem.Text = "提取当前帧的图片";
			this.提取当前帧的图片ToolStripMenuItem.Click += new System.EventHandler(this.提取当前帧的图片ToolStripMenuItem_Click);
			// 
			// 打开Flash影片所在的网站ToolStripMenuItem
			// 
			this.打开Flash影片所在的网站ToolStripMenuItem.Name = "打开Flash影片所在的网站ToolStripMenuItem";
			this.打开Flash影片所在的网站ToolStripMenuItem.Size = new System.Drawing.Size(208, 22);
			this.打开Flash影片所在的网站ToolStripMenuItem.Text = "打开Flash影片所在的网站";
			this.打开Flash影片所在的网站ToolStripMenuItem.Click += new System.EventHandler(this.打开Flash影片所在的网站ToolStripMenuItem_Click);
			// 
			// toolStripMenuItem1
			// 
			this.toolStripMenuItem1.Name = "toolStripMenuItem1";
			this.toolStripMenuItem1.Size = new System.Drawing.Size(208, 22);
			this.toolStripMenuItem1.Text = "复制Flash地址到剪贴板";
			this.toolStripMenuItem1.Click += new System.EventHandler(this.toolStripMenuItem1_Click);
			// 
			// toolStripSeparator4
			// 
			this.toolStripSeparator4.Name = "toolStripSeparator4";
			this.toolStripSeparator4.Size = new System.Drawing.Size(265, 6);
			// 
			// 退出全屏ToolStripMenuItem
			// 
			this.退出全屏ToolStripMenuItem.Name = "退出全屏ToolStripMenuItem";
			this.退出全屏ToolStripMenuItem.Size = new System.Drawing.Size(268, 22);
			this.退出全屏ToolStripMenuItem.Text = "退出全屏";
			this.退出全屏ToolStripMenuItem.Click += new System.EventHandler(this.退出全屏ToolStripMenuItem_Click);
			// 
			// timer1
			// 
			this.timer1.Interval = 1000;
			this.timer1.SynchronizingObject = this;
			this.timer1.Elapsed += new System.Timers.ElapsedEventHandler(this.timer1_Elapsed);
			// 
			// timer2
			// 
			this.timer2.SynchronizingObject = this;
			this.timer2.Elapsed += new System.Timers.ElapsedEventHandler(this.timer2_Elapsed);
			// 
			// saveFileDialog1
			// 
			this.saveFileDialog1.DefaultExt = "*.jpg";
			this.saveFileDialog1.Filter = "Jpeg文件|*.jpg;*.jpeg";
			// 
			// timer3
			// 
			this.timer3.Interval = 1000;
			this.timer3.SynchronizingObject = this;
			this.timer3.Elapsed += new System.Timers.ElapsedEventHandler(this.timer3_Elapsed);
			// 
			// timer4
			// 
			this.timer4.SynchronizingObject = this;
			this.timer4.Elapsed += new System.Timers.ElapsedEventHandler(this.timer4_Elapsed);
			// 
			// pnlProcess
			// 
			this.pnlProcess.Controls.Add(this.pbFlash);
			this.pnlProcess.Controls.Add(this.label1);
			this.pnlProcess.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.pnlProcess.Location = new System.Drawing.Point(0, 256);
			this.pnlProcess.Name = "pnlProcess";
			this.pnlProcess.Size = new System.Drawing.Size(280, 16);
			this.pnlProcess.TabIndex = 9;
			this.pnlProcess.Visible = false;
			// 
			// pbFlash
			// 
			this.pbFlash.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pbFlash.Location = new System.Drawing.Point(88, 0);
			this.pbFlash.Name = "pbFlash";
			this.pbFlash.Size = new System.Drawing.Size(192, 16);
			this.pbFlash.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
			this.pbFlash.TabIndex = 7;
			this.pbFlash.Value = 60;
			// 
			// label1
			// 
			this.label1.Dock = System.Windows.Forms.DockStyle.Left;
			this.label1.Location = new System.Drawing.Point(0, 0);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(88, 16);
			this.label1.TabIndex = 8;
			this.label1.Text = "影片载入进度:";
			this.label1.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			// 
			// FlashPreviewer
			// 
			this.BackColor = System.Drawing.SystemColors.Control;
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.pnlProcess);
			this.Name = "FlashPreviewer";
			this.Size = new System.Drawing.Size(280, 272);
			this.DoubleClick += new System.EventHandler(this.FlashPreviewer_DoubleClick);
			this.Load += new System.EventHandler(this.FlashPreviewer_Load);
			this.panel1.ResumeLayout(false);
			this.panel3.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.m_flash)).EndInit();
			this.panel2.ResumeLayout(false);
			this.pnl.ResumeLayout(false);
			this.pnl.PerformLayout();
			this.panel4.ResumeLayout(false);
			this.panel4.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.Slide)).EndInit();
			this.contextMenuStrip1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.timer1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.timer2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.timer3)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.timer4)).EndInit();
			this.pnlProcess.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Writes the selection into the current item first, then raises MyClick so the host can
		/// react to it.
		/// </summary>
		private void m_chkCheck_CheckedChanged(object sender, System.EventArgs e)
		{
			ReferFlashItem.IsSelected=m_chkCheck.Checked;
			onMyclick();
		}
		/// <summary>
		/// 让本窗口在父窗口中居中
		/// </summary>
		public void CenterToParent()
		{
			Lorlerix.Common.Unit.UIUnit.CenterToParent(this,this.Parent);
		}
		#region IView Members
		/// <summary>
		/// Return the refer model of the view
		/// </summary>
		public IModel Model
		{
			get
			{
				return mModel;
			}
		}
		/// <summary>
		/// 在窗体装载时将窗体和数据模型,(M)IModel关联起来
		/// </summary>
		public void AttachToModel(IModel model)
		{
			mModel=model;
			// Each call adds another handler, so attaching twice makes every change reload the
			// first item twice.
			mModel.FlashItemsChanged+=new EventHandler(mModel_FlashItemsChanged);

		}

		private void mModel_FlashItemsChanged(object sender, EventArgs e)
		{
			// A null or empty list keeps the current item. Otherwise the first item becomes the
			// previewed one.
			if(mModel.FlashItems==null||mModel.FlashItems.Count==0) return;
			ReferFlashItem=mModel.FlashItems[0];
		}
		#endregion

		/// <summary>
		/// Jumps to the frame chosen on the slider, then restarts the polling that Slide_MouseDown
		/// stopped and resumes playback.
		/// </summary>
		private void trackBar1_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if(m_flashItem==null) return;
			m_flash.GotoFrame(Slide.Value);//按动滑块跳帧

			timer1.Enabled=true;
			PlayFlash();
		}
		/// <summary>
		/// Does nothing until the movie is fully loaded. With auto-play checked, a movie that
		/// paused itself is restarted here, which skips pauses inside the movie. The button state
		/// is then derived from IsPlaying, so the toolbar also follows pauses the movie makes by
		/// itself.
		/// </summary>
		private void timer1_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
		{
			if(this.m_flash==null||this.IsDisposed) return;
			if(m_flash.PercentLoaded()==100)
			{
				if(自动播放跳过Flash影片中的暂停ToolStripMenuItem.Checked&&!m_flash.Playing) PlayFlash();
				if (m_flash.IsPlaying())
				{
					toolBarButton1.Tag="2";
					toolBarButton1.ImageIndex=7;
					toolBarButton1.ToolTipText="暂停";
					播放ToolStripMenuItem.Text="暂停";


				}
				else
				{				
					toolBarButton1.Tag="1";
					toolBarButton1.ImageIndex=6;
					toolBarButton1.ToolTipText="播放";
					播放ToolStripMenuItem.Text="播放";
				
				}
				
				// The slider range was set to 0..TotalFrames in the ready-state handler. The frame
				// is stored in PlayFrame so a reload can resume there.
				Slide.Value= m_flash.FrameNum;
				ReferFlashItem.PlayFrame=m_flash.FrameNum;
				DisplayFlashInfo();
			}
		}
		/// <summary>
		/// 设置Player的背景色
		/// </summary>
		/// <param name="bgcolor">flash的播放器背景色</param>
		public void SetPlayerBGColor(string bgcolor)
		{
			m_flash.BGColor=bgcolor;
		}
		public void EmptyFlashPlayer()
		{
			m_flash.BGColor=Model.MyConfig.FlashPlayerBGColor;
			m_flash.Movie="http://";
			timer1.Enabled=false;
			timer2.Enabled=false;
			timer3.Enabled=false;
			timer4.Enabled=false;
			this.pnl.Enabled=false;
			flashMarquee.Text="";
			lblTime.Text="";
		}
		#region 关键业务方法：播放停止，快进，后退，跳帧，抓屏，退出
		/// <summary>
		/// Tag "2" marks the button as a pause button; PlayOrStop and the toolbar switch read this
		/// tag.
		/// </summary>
		private void PlayFlash()
		{
			this.m_flash.Play();
			toolBarButton1.Tag="2";
			toolBarButton1.ImageIndex=7;
			toolBarButton1.ToolTipText="暂停";
			播放ToolStripMenuItem.Text="暂停";
			DisplayFlashInfo();
		}
		/// <summary>
		/// Restores Tag "1", so the next PlayOrStop call plays again.
		/// </summary>
		private void StopFlash()
		{
			m_flash.Stop();
			toolBarButton1.Tag="1";
			toolBarButton1.ImageIndex=6;
			toolBarButton1.ToolTipText="播放";
			播放ToolStripMenuItem.Text="播放";
		}
		private void PlayOrStop()
		{
			if (toolBarButton1.Tag.ToString()=="1")
			{
				PlayFlash();
				
			}
			else
			{
				StopFlash();
			}
		}
		private void GotoEnd()
		{
			// Frames are zero-based here, so TotalFrames-1 is the last frame.
			if (this.m_flash.FrameNum>=0)
				m_flash.GotoFrame(m_flash.TotalFrames-1);
		}
		/// <summary>
		/// 快进,以帧为单位,快进播放MOV的帧数为0.01*电影的帧总数,以1为底数,当为0时,则使快进率为1<BR>
		/// </summary>
		private void Forward()
		{
			// The step is one percent of the frame span, with a minimum of 1. For example, 1001
			// frames give a step of 10, and 50 frames give 0.49, which becomes 1.
			double b=(this.m_flash.TotalFrames-1)*0.01;
			if((int)b==0) b=1;
			int p=m_flash.FrameNum+(int)b;
			// A jump past the last index lands on TotalFrames, which equals Slide.Maximum, so the
			// slider assignment below stays in range.
			if (p>m_flash.TotalFrames-1)
			{
				p=m_flash.TotalFrames;
			}
			m_flash.FrameNum=p;
			PlayFlash();
			Slide.Value=m_flash.FrameNum;
		}
		/// <summary>
		/// 快退
		/// </summary>
		private void Back()
		{
			// Uses the same one-percent step as Forward. For example, with 1001 frames at frame 5,
			// the result -5 is clamped to 0.
			double b=(this.m_flash.TotalFrames-1)*0.01;
			if((int)b==0) b=1;
			int p=m_flash.FrameNum-(int)b;
			if (p<0)
			{
				p=0;
			}
			m_flash.FrameNum=p;
			PlayFlash();
			Slide.Value=m_flash.FrameNum;
		}
		private void GotoHead()
		{
			// Rewinds to the start and always resumes playback, even if the movie was paused.
			m_flash.Rewind();
			PlayFlash();
		}
		private void SpeedForword()
		{
			// timer1 runs faster so the slider follows timer2's jumps. The next toolbar click
			// restores both timers, but the menu entries call the playback methods without
			// resetting them.
			timer1.Interval=100;//Resize the iternal time.
			this.timer2.Enabled=true;
		}
		private void SlidFlash()
		{
			// The button, the menu check and timer3 are flipped together so they stay in step.
			this.toolBarButton12.Pushed =!toolBarButton12.Pushed;
			幻灯片播放ToolStripMenuItem.Checked=!幻灯片播放ToolStripMenuItem.Checked;
			timer3.Enabled=幻灯片播放ToolStripMenuItem.Checked;
		}
		private void toolBar1_ButtonClick(object sender, System.Windows.Forms.ToolBarButtonClickEventArgs e)
		{
			// Returns early only when ReferFlashItem has been set to null. Every click cancels
			// fast forward first.
			if(m_flashItem==null) return;
			timer2.Enabled=false;
			timer1.Interval=1000;
			switch (e.Button.Tag.ToString())
			{
				// Tags "1" and "2" both toggle, because PlayFlash and StopFlash swap the tag on
				// each call.
				case "1":
					PlayOrStop();break;
				case "2":
					PlayOrStop();break;
				case "3":
					GotoEnd();break;
				case "4":
					Forward();break;
				case "5":
					Back();break;
				case "6":
					GotoHead();break;
				case "7":
					CaptureFlash();break;
				case "8":
					SpeedForword();break;
				case "slide":
					SlidFlash();break;
				case "up":
					// The neighbour is looked up by the current item's Key. Assigning it reloads
					// the player, and ShowFlashChanged then tells the host.
					ReferFlashItem=Model.FlashItems.Before(ReferFlashItem.Key);onChange();break;
				case "down":
					ReferFlashItem=Model.FlashItems.Next(ReferFlashItem.Key);onChange();break;
				case "exit":
					onExit();break;								
			}	

		}
		private void CaptureFlash()
		{

			
			// Playback is stopped so the captured frame matches what is shown, and it is resumed
			// at the end even if it was paused before.
			StopFlash();
			Lorlerix.FlashMagic.CaptureScreen screen=new CaptureScreen();
			Image image=screen.GetImageFreeScreen(this.m_flash);
			if(this.saveFileDialog1.ShowDialog()==DialogResult.OK)
			{
				// The file is written only when the dialog returns OK; the image is disposed in
				// either case.
				image.Save(saveFileDialog1.FileName,ImageFormat.Jpeg);
			}
			image.Dispose();
			PlayFlash();
            
		}
		private void onExit()
		{
			// The reset runs only when a host has subscribed to Exit. It also turns slideshow mode
			// off, so no later timer3 tick can advance the item.
			if(Exit!=null)
			{
				this.m_flash.Movie="http://";
				timer1.Enabled=false;
				timer2.Enabled=false;
				timer3.Enabled=false;
				timer4.Enabled=false;
				pnlProcess.Visible=false;
				StopFlash();
				幻灯片播放ToolStripMenuItem.Checked=false;
				toolBarButton12.Pushed=false;
				this.flashMarquee.Text="";
				lblTime.Text="";
				pbFlash.Value=0;
				Exit(this,EventArgs.Empty);
			}
		}
		private void onChange()
		{
			// Raised after every item change made by this control: toolbar, menu and slideshow.
			if(ShowFlashChanged!=null)
			{
				ShowFlashChanged(this,EventArgs.Empty);
			}		
		}
		#endregion

		private void timer2_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
		{
			if(this.m_flash==null||this.IsDisposed) return;
			// Steps 0.3 percent of the frame span per tick, with a minimum of 1. For example, 1001
			// frames advance 3 frames per tick, and the timer switches itself off once it passes
			// the last frame.
			double b=(this.m_flash.TotalFrames-1)*0.003;
			
			if((int)b==0) b=1;
			int p=m_flash.FrameNum+(int)b;
			if (p>m_flash.TotalFrames-1)
			{
				p=m_flash.TotalFrames;
				timer2.Enabled=false;
			}

			m_flash.FrameNum=p;
		}

		private void timer3_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
		{           
			if(this.m_flash==null||this.IsDisposed) return;
			// Advances once the movie is fully loaded and within five frames of its end. For
			// example, with 200 frames, frame 195 qualifies. The reload re-enables this timer
			// through the ReferFlashItem setter.
			if(m_flash.PercentLoaded()==100&&m_flash.FrameNum+5>=m_flash.TotalFrames)            
			{
				ReferFlashItem=Model.FlashItems.Next(ReferFlashItem.Key);
				onChange();
			}
		}

		private void m_flash_OnReadyStateChange(object sender, AxShockwaveFlashObjects._IShockwaveFlashEvents_OnReadyStateChangeEvent e)
		{
			
			// Runs only when the control bar is shown. It replaces the progress panel with the
			// bar, sizes the slider to the movie and restarts timer1 at its normal rate.
			if(!this.DesignMode&&ShowFlashControler&&e.newState==4)
			{

				pbFlash.Value=0;
				pnlProcess.Visible=false;
				pnl.Visible=true;
				timer2.Enabled=false;
				Slide.Minimum=0;
				Slide.Maximum =m_flash.TotalFrames;
				Slide.Value=Slide.Minimum;
				timer1.Interval=1000;
				timer1.Enabled=true;
				Slide.Enabled=true;
				pnl.Enabled=true;
				toolBarButton1.Tag="1";
				toolBarButton1.ImageIndex=6;
				toolBarButton1.ToolTipText="播放";
				DisplayFlashInfo();
			}
			// Runs whether or not the bar is shown. It reuses the quality handlers so exactly one
			// menu item matches the movie's own quality, and other quality strings leave the menu
			// unchanged. The handlers ignore their arguments, so null is passed.
			if(!this.DesignMode&&e.newState==4)
			{
				switch(m_flash.Quality2)
				{
					case "Medium":
						this.中ToolStripMenuItem_Click(null,null);
						break;
					case "High":
						高ToolStripMenuItem_Click(null,null);
						break;
					case "Low":
						低ToolStripMenuItem_Click(null,null);
						break;
				}
				// Resumes at the frame timer1 last stored in the item.
				m_flash.GotoFrame(ReferFlashItem.PlayFrame);
			}
		}
		private void DisplayFlashInfo()
		{
			// The file size is shown as FileLength divided by 1024. For example, 204800 bytes
			// shows as 200KB.
			flashMarquee.Text=string.Format("影片名称：{0} 版本号：{1} 文件大小：{2}KB 速率：{3}帧/秒 压缩：{4} 影片尺寸：{5}*{6}",new string[] {ReferFlashItem.Name,ReferFlashItem.Version.ToString(),(ReferFlashItem.FileLength/1024).ToString(),ReferFlashItem.FrameRate.ToString(),ReferFlashItem.IsCompressed?"是":"否",ReferFlashItem.Width.ToString(),ReferFlashItem.Height.ToString()});
			// The elapsed time comes from the slider position, not the player, so it matches what
			// the user sees while dragging.
			lblTime.Text=ConvertFrameNumToTime(Slide.Value)+" / "+ConvertFrameNumToTime(m_flash.TotalFrames)+" ";
		}

		private void Slide_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// Polling is stopped during a drag so timer1 cannot overwrite Slide.Value;
			// trackBar1_MouseUp restarts it.
			timer1.Enabled=false;
			StopFlash();
		}
		/// <summary>
		/// Raised by clicks on the title, the player panel and the player, and by checkbox changes.
		/// </summary>
		public event System.EventHandler MyClick=null;
		//当双击时发生
		public event System.EventHandler MyDoubleClick=null;
		private void lblTitle_Click(object sender, System.EventArgs e)
		{
			onMyclick();
		}
		private void panel3_Click(object sender, System.EventArgs e)
		{
			onMyclick();
		}
		#region 自定义事件
		//当双击时发生
		private void onMyDoubleClick()
		{
			if(MyDoubleClick!=null)
			{
				MyDoubleClick(this,EventArgs.Empty);
			}
		}
		//当发生选择更改时
		private void onMyclick()
		{
			if(MyClick!=null)
			{
				MyClick(this,EventArgs.Empty);
			}	
		}
		#endregion

		private void m_flash_PopUpMenu(object sender, System.EventArgs e)
		{
			// Cursor.Position is in screen coordinates, so it is converted to this control's
			// client coordinates before the menu is shown.
			if(IsShowFlashPoupMenu) this.contextMenuStrip1.Show(this,this.PointToClient(Cursor.Position));
		}

		private void ZoomFlashPlayer(bool Large)
		{
			// Normal size undocks the control at a fixed 432 by 304 and recentres it. The large
			// size fills the parent.
			if(!Large)
			{
				this.Dock=DockStyle.None;
				this.Width=432;
				this.Height=304;
				CenterToParent();
			}
			else
			{

				this.Dock=DockStyle.Fill;
				CenterToParent();
				
			}
		}

		private void FlashPreviewer_Load(object sender, System.EventArgs e)
		{
			// With the popup menu disabled, the menu properties are cleared instead of the strip
			// being attached.
			if (IsShowFlashPoupMenu)
			{
				this.ContextMenuStrip=this.contextMenuStrip1;
				panel3.ContextMenuStrip=this.contextMenuStrip1;
				lblTitle.ContextMenuStrip=this.contextMenuStrip1;
			}
			else
			{
				this.ContextMenu=null;
				panel3.ContextMenu=null;
				lblTitle.ContextMenu=null;
			}
			// The exit button works only when the parent's type is named FullScreenPreview.
			toolBarButton14.Enabled=this.Parent.GetType().Name=="FullScreenPreview";
		}

		private void m_flash_ClickMe(object sender, System.EventArgs e)
		{
			onMyclick();
		}




		private void lblTitle_DoubleClick(object sender, System.EventArgs e)
		{
			onMyDoubleClick();
		}

		private void panel3_DoubleClick(object sender, System.EventArgs e)
		{
			onMyDoubleClick();
		}

		private void m_flash_DoubleClickMe(object sender, System.EventArgs e)
		{
			// Only the player's own double-click honours this toggle; the panel and control
			// double-clicks always raise MyDoubleClick.
			if (this.双击切换全屏ToolStripMenuItem.Checked)
				onMyDoubleClick();
		}

		private void FlashPreviewer_DoubleClick(object sender, System.EventArgs e)
		{
			onMyDoubleClick();
		}

		private void timer4_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
		{
			if(this.m_flash==null||this.IsDisposed) return;
			pbFlash.Value=this.m_flash.PercentLoaded();
			// Polling stops at 100 percent.
			if(pbFlash.Value==100)
			{
                timer4.Enabled=false;
			}
		}

		private void Slide_Scroll(object sender, System.EventArgs e)
		{
            // Seeks live while the thumb is dragged and refreshes the time label, because timer1
            // is stopped during the drag.
            m_flash.GotoFrame(Slide.Value);
			lblTime.Text=ConvertFrameNumToTime(Slide.Value)+" / "+ConvertFrameNumToTime(m_flash.TotalFrames)+" ";
		}
		#region Menus
		private void 循环ToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			// The check mark is taken back from the player, so it reflects the player's actual
			// Loop value.
			this.m_flash.Loop= !this.m_flash.Loop;
			循环ToolStripMenuItem.Checked=m_flash.Loop;
		}

		private void 播放ToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			PlayOrStop();
		}

		private void 自动播放跳过Flash影片中的暂停ToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			自动播放跳过Flash影片中的暂停ToolStripMenuItem.Checked=!自动播放跳过Flash影片中的暂停ToolStripMenuItem.Checked;
		}

		private void 转到结尾ToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			GotoEnd();
		}

		private void 前进ToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			Forward();
		}

		private void 后退ToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			Back();
		}

		private void 转到开始ToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			GotoHead();
		}

		private void 快进ToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			SpeedForword();
		}

		private void 打开Flash影片所在的网站ToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			// Opening the site is left to the model, which receives the current item's URL.
			this.mModel.OpenFlashWebSite(ReferFlashItem.Url);
		}

		private void 提取当前帧的图片ToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			CaptureFlash();
		}

		private void 放大ToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			m_flash.Zoom(50);
		}

		private void 缩小ToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			m_flash.Zoom(200);
		}

		private void 显示全部ToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			m_flash.Zoom(0);
		}

		/// <summary>
		/// Each quality handler unchecks the other two items and sets Quality2 to one of the three
		/// strings that the ready-state handler switches on.
		/// </summary>
		private void 高ToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			低ToolStripMenuItem.Checked=false;
			中ToolStripMenuItem.Checked=false;
			高ToolStripMenuItem.Checked=true;
			m_flash.Quality2="High";
		}

		private void 中ToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			低ToolStripMenuItem.Checked=false;
			中ToolStripMenuItem.Checked=true;
			高ToolStripMenuItem.Checked=false;
			m_flash.Quality2="Medium";
		}

		private void 低ToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			低ToolStripMenuItem.Checked=true;
			中ToolStripMenuItem.Checked=false;
			高ToolStripMenuItem.Checked=false;
			m_flash.Quality2="Low";
		}

		private void 上一个Flash影片ToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			ReferFlashItem=Model.FlashItems.Before(ReferFlashItem.Key);onChange();
		}

		private void 下一个Flash影片ToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			ReferFlashItem=Model.FlashItems.Next(ReferFlashItem.Key);onChange();
		}

		private void 幻灯片播放ToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			SlidFlash();
		}

		private void 最大化显示ToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			ZoomFlashPlayer(true);
		}

		private void 正常显示ToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			ZoomFlashPlayer(false);
		}

		private void 显示控制栏ToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			pnl.Visible=true;
		}

		private void 隐藏控制栏ToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			pnl.Visible=false;
		}

		private void 隐藏标题栏ToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			this.ShowTitle=false;
		}

		private void 显示标题栏ToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			this.ShowTitle=true;
		}

		private void 双击切换全屏ToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			双击切换全屏ToolStripMenuItem.Checked=!双击切换全屏ToolStripMenuItem.Checked;
		}

		private void 退出全屏ToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			onExit();
		}

		private void contextMenuStrip1_Opening(object sender, CancelEventArgs e)
		{
			// Playback items are enabled only for a fully loaded movie, and item navigation only
			// when an item is set.
			this.播放ToolStripMenuItem.Enabled=m_flash.PercentLoaded()==100;
			this.前进ToolStripMenuItem.Enabled=m_flash.PercentLoaded()==100;
			this.后退ToolStripMenuItem.Enabled=m_flash.PercentLoaded()==100;
			this.快进ToolStripMenuItem.Enabled=m_flash.PercentLoaded()==100;
			this.转到结尾ToolStripMenuItem.Enabled=m_flash.PercentLoaded()==100;
			this.转到开始ToolStripMenuItem.Enabled=m_flash.PercentLoaded()==100;
			this.上一个Flash影片ToolStripMenuItem.Enabled=ReferFlashItem!=null;
			this.下一个Flash影片ToolStripMenuItem.Enabled=ReferFlashItem!=null;
			this.幻灯片播放ToolStripMenuItem.Enabled=ReferFlashItem!=null;
			this.toolStripMenuItem5.Enabled=ReferFlashItem!=null;

			// The full-screen and size entries make sense only inside a parent whose type is named
			// FullScreenPreview, matching the exit-button rule in the Load handler.
			if(this.Parent.GetType().Name=="FullScreenPreview")
			{
				退出全屏ToolStripMenuItem.Enabled=true;
				最大化显示ToolStripMenuItem.Enabled=true;
				正常显示ToolStripMenuItem.Enabled=true;
			}
			else
			{
				退出全屏ToolStripMenuItem.Enabled=false;
				最大化显示ToolStripMenuItem.Enabled=false;
				正常显示ToolStripMenuItem.Enabled=false;
			}


		}
		#endregion

		private void toolStripMenuItem1_Click(object sender, EventArgs e)
		{
			// Copies the current item's URL to the clipboard as a data object.
			Clipboard.SetDataObject(ReferFlashItem.Url);
		}

	}

}
