/*
 * Main window that joins a FlashModel with the folder tree, the thumbnail and list views, a search
 * bar and a toolbar. Tree selections and searches load items into the model, to which both views
 * are attached. Toolbar buttons switch views through ViewManage, change the selection state and
 * start downloads into a folder chosen in a dialog. Download results arrive through model events
 * and are posted to the status bar with BeginInvoke. A start address, if given, is handled when
 * the form is first shown.
 */
using System;
using System.Collections;
using System.Web;
using System.Windows.Forms;
using Lorlerix.Common.Unit;
using Lorlerix.Common.WindowsControl;
using Lorlerix.FlashMagic.Data;
using Lorlerix.FlashMagic.Definition;

namespace Lorlerix.FlashMagic
{
	/// <summary>
	/// 主窗口:左边文件夹树,右边缩略图和列表两种视图
	/// </summary>
	public class frmMain : System.Windows.Forms.Form
	{
		/// <summary>
		/// The search box text is URL-encoded and appended to this base.
		/// </summary>
		private const string SearchUrl = "http://mp3.baidu.com/m?word=";
		/// <summary>
		/// One model is shared by both views and by the full-screen preview opened on double-click.
		/// </summary>
		private FlashModel model = new FlashModel();
		private ViewManage viewManage = new ViewManage();
		private string mStartUrl;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.ToolStrip toolMain;
		private System.Windows.Forms.ToolStripButton btnThum;
		private System.Windows.Forms.ToolStripButton btnList;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
		private System.Windows.Forms.ToolStripButton btnSelectAll;
		private System.Windows.Forms.ToolStripButton btnSelectNone;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
		private System.Windows.Forms.ToolStripButton btnDownSelected;
		private System.Windows.Forms.ToolStripButton btnDownAll;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
		private System.Windows.Forms.ToolStripButton btnAbout;
		private System.Windows.Forms.SplitContainer splitMain;
		internal FolderBrowser folderBrowser;
		internal FlashThum flashThum;
		internal FlashListView flashListView;
		private System.Windows.Forms.ColumnHeader colName;
		private System.Windows.Forms.ImageList imageList;
		private System.Windows.Forms.StatusStrip statusMain;
		internal System.Windows.Forms.ToolStripStatusLabel lblStatus;
		private System.Windows.Forms.FolderBrowserDialog dlgFolder;
		private System.Windows.Forms.Panel pnlSearch;
		private System.Windows.Forms.Label lblSearch;
		private System.Windows.Forms.TextBox txtSearch;
		private System.Windows.Forms.Button btnSearch;
		private System.Windows.Forms.Button btnNextPage;

		public frmMain(string StartUrl)
		{
			// 该调用是 Windows.Forms 窗体设计器所必需的。
			InitializeComponent();
			mStartUrl = StartUrl;
			// Both views attach to the same model, so a load shows in whichever one is visible.
			flashThum.AttachToModel(model);
			flashListView.AttachToModel(model);
			viewManage.Thum = flashThum;
			viewManage.List = flashListView;
			// The handlers post to the UI thread, because the model may raise these events off it.
			model.DownloadComplete += new FlashItemFocusChangedHandler(model_DownloadComplete);
			model.DownloadError += new FlashItemFocusChangedHandler(model_DownloadError);
			// The advert fetch starts in the constructor so the list view's first group can fill
			// while the window opens.
			model.GetADItems();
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
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmMain));
			System.Windows.Forms.ListViewGroup listViewGroup1 = new System.Windows.Forms.ListViewGroup("推荐", System.Windows.Forms.HorizontalAlignment.Left);
			System.Windows.Forms.ListViewGroup listViewGroup2 = new System.Windows.Forms.ListViewGroup("Flash影片", System.Windows.Forms.HorizontalAlignment.Left);
			this.toolMain = new System.Windows.Forms.ToolStrip();
			this.btnThum = new System.Windows.Forms.ToolStripButton();
			this.btnList = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.btnSelectAll = new System.Windows.Forms.ToolStripButton();
			this.btnSelectNone = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
			this.btnDownSelected = new System.Windows.Forms.ToolStripButton();
			this.btnDownAll = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
			this.btnAbout = new System.Windows.Forms.ToolStripButton();
			this.splitMain = new System.Windows.Forms.SplitContainer();
			this.folderBrowser = new Lorlerix.Common.WindowsControl.FolderBrowser();
			this.flashThum = new Lorlerix.Common.WindowsControl.FlashThum();
			this.flashListView = new Lorlerix.Common.WindowsControl.FlashListView();
			this.colName = new System.Windows.Forms.ColumnHeader();
			this.imageList = new System.Windows.Forms.ImageList(this.components);
			this.statusMain = new System.Windows.Forms.StatusStrip();
			this.lblStatus = new System.Windows.Forms.ToolStripStatusLabel();
			this.dlgFolder = new System.Windows.Forms.FolderBrowserDialog();
			this.pnlSearch = new System.Windows.Forms.Panel();
			this.lblSearch = new System.Windows.Forms.Label();
			this.txtSearch = new System.Windows.Forms.TextBox();
			this.btnSearch = new System.Windows.Forms.Button();
			this.btnNextPage = new System.Windows.Forms.Button();
			this.toolMain.SuspendLayout();
			this.pnlSearch.SuspendLayout();
			this.splitMain.Panel1.SuspendLayout();
			this.splitMain.Panel2.SuspendLayout();
			this.splitMain.SuspendLayout();
			this.statusMain.SuspendLayout();
			this.SuspendLayout();
			// 
			// toolMain
			// 
			this.toolMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnThum,
            this.btnList,
            this.toolStripSeparator1,
            this.btnSelectAll,
            this.btnSelectNone,
            this.toolStripSeparator2,
            this.btnDownSelected,
            this.btnDownAll,
            this.toolStripSeparator3,
            this.btnAbout});
			this.toolMain.Location = new System.Drawing.Point(0, 0);
			this.toolMain.Name = "toolMain";
			this.toolMain.Size = new System.Drawing.Size(792, 25);
			this.toolMain.TabIndex = 0;
			// 
			// btnThum
			// 
			this.btnThum.Name = "btnThum";
			this.btnThum.Text = "缩略图";
			this.btnThum.Click += new System.EventHandler(this.btnThum_Click);
			// 
			// btnList
			// 
			this.btnList.Name = "btnList";
			this.btnList.Text = "列表";
			this.btnList.Click += new System.EventHandler(this.btnList_Click);
			// 
			// btnSelectAll
			// 
			this.btnSelectAll.Name = "btnSelectAll";
			this.btnSelectAll.Text = "全选";
			this.btnSelectAll.Click += new System.EventHandler(this.btnSelectAll_Click);
			// 
			// btnSelectNone
			// 
			this.btnSelectNone.Name = "btnSelectNone";
			this.btnSelectNone.Text = "全不选";
			this.btnSelectNone.Click += new System.EventHandler(this.btnSelectNone_Click);
			// 
			// btnDownSelected
			// 
			this.btnDownSelected.Name = "btnDownSelected";
			this.btnDownSelected.Text = "下载选定";
			this.btnDownSelected.Click += new System.EventHandler(this.btnDownSelected_Click);
			// 
			// btnDownAll
			// 
			this.btnDownAll.Name = "btnDownAll";
			this.btnDownAll.Text = "下载全部";
			this.btnDownAll.Click += new System.EventHandler(this.btnDownAll_Click);
			// 
			// btnAbout
			// 
			this.btnAbout.Name = "btnAbout";
			this.btnAbout.Text = "关于";
			this.btnAbout.Click += new System.EventHandler(this.btnAbout_Click);
			// 
			// pnlSearch
			// 
			this.pnlSearch.Controls.Add(this.lblSearch);
			this.pnlSearch.Controls.Add(this.txtSearch);
			this.pnlSearch.Controls.Add(this.btnSearch);
			this.pnlSearch.Controls.Add(this.btnNextPage);
			this.pnlSearch.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnlSearch.Location = new System.Drawing.Point(0, 25);
			this.pnlSearch.Name = "pnlSearch";
			this.pnlSearch.Size = new System.Drawing.Size(792, 30);
			this.pnlSearch.TabIndex = 3;
			// 
			// lblSearch
			// 
			this.lblSearch.Location = new System.Drawing.Point(8, 8);
			this.lblSearch.Name = "lblSearch";
			this.lblSearch.Size = new System.Drawing.Size(64, 16);
			this.lblSearch.Text = "搜索Flash:";
			// 
			// txtSearch
			// 
			this.txtSearch.Location = new System.Drawing.Point(76, 4);
			this.txtSearch.Name = "txtSearch";
			this.txtSearch.Size = new System.Drawing.Size(200, 21);
			this.txtSearch.TabIndex = 0;
			// 
			// btnSearch
			// 
			this.btnSearch.Location = new System.Drawing.Point(284, 3);
			this.btnSearch.Name = "btnSearch";
			this.btnSearch.Size = new System.Drawing.Size(64, 23);
			this.btnSearch.TabIndex = 1;
			this.btnSearch.Text = "搜索";
			this.btnSearch.Click += new System.EventHandler(this.btnSearch_Click);
			// 
			// btnNextPage
			// 
			this.btnNextPage.Location = new System.Drawing.Point(352, 3);
			this.btnNextPage.Name = "btnNextPage";
			this.btnNextPage.Size = new System.Drawing.Size(64, 23);
			this.btnNextPage.TabIndex = 2;
			this.btnNextPage.Text = "下一页";
			this.btnNextPage.Click += new System.EventHandler(this.btnNextPage_Click);
			// 
			// splitMain
			// 
			this.splitMain.Dock = System.Windows.Forms.DockStyle.Fill;
			this.splitMain.Location = new System.Drawing.Point(0, 55);
			this.splitMain.Name = "splitMain";
			this.splitMain.Panel1.Controls.Add(this.folderBrowser);
			this.splitMain.Panel2.Controls.Add(this.flashThum);
			this.splitMain.Panel2.Controls.Add(this.flashListView);
			this.splitMain.Size = new System.Drawing.Size(792, 489);
			this.splitMain.SplitterDistance = 200;
			this.splitMain.TabIndex = 1;
			// 
			// folderBrowser
			// 
			this.folderBrowser.Dock = System.Windows.Forms.DockStyle.Fill;
			this.folderBrowser.Name = "folderBrowser";
			this.folderBrowser.TabIndex = 0;
			this.folderBrowser.SelectedPathChanged += new Lorlerix.Common.WindowsControl.PathChangedEventHandler(this.folderBrowser_SelectedPathChanged);
			// 
			// flashThum
			// 
			this.flashThum.Dock = System.Windows.Forms.DockStyle.Fill;
			this.flashThum.Name = "flashThum";
			this.flashThum.TabIndex = 0;
			this.flashThum.ItemDoubleClick += new Lorlerix.FlashMagic.Definition.FlashItemFocusChangedHandler(this.flashThum_ItemDoubleClick);
			this.flashThum.FlashItemFocusChanged += new Lorlerix.FlashMagic.Definition.FlashItemFocusChangedHandler(this.flashThum_FlashItemFocusChanged);
			// 
			// flashListView
			// 
			this.flashListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colName});
			listViewGroup1.Header = "推荐";
			listViewGroup1.Name = "grpAD";
			listViewGroup2.Header = "Flash影片";
			listViewGroup2.Name = "grpFlash";
			this.flashListView.Groups.AddRange(new System.Windows.Forms.ListViewGroup[] {
            listViewGroup1,
            listViewGroup2});
			this.flashListView.Dock = System.Windows.Forms.DockStyle.Fill;
			this.flashListView.Name = "flashListView";
			this.flashListView.SmallImageList = this.imageList;
			this.flashListView.TabIndex = 1;
			this.flashListView.View = System.Windows.Forms.View.Details;
			this.flashListView.Visible = false;
			// 
			// colName
			// 
			this.colName.Text = "名称";
			this.colName.Width = 400;
			// 
			// imageList
			// 
			this.imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList.ImageStream")));
			this.imageList.TransparentColor = System.Drawing.Color.Transparent;
			this.imageList.Images.SetKeyName(0, "");
			this.imageList.Images.SetKeyName(1, "");
			// 
			// statusMain
			// 
			this.statusMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.lblStatus});
			this.statusMain.Location = new System.Drawing.Point(0, 544);
			this.statusMain.Name = "statusMain";
			this.statusMain.Size = new System.Drawing.Size(792, 22);
			this.statusMain.TabIndex = 2;
			// 
			// lblStatus
			// 
			this.lblStatus.Name = "lblStatus";
			this.lblStatus.Text = "就绪";
			// 
			// dlgFolder
			// 
			this.dlgFolder.Description = "选择保存Flash的文件夹";
			// 
			// frmMain
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.ClientSize = new System.Drawing.Size(792, 566);
			this.Controls.Add(this.splitMain);
			this.Controls.Add(this.pnlSearch);
			this.Controls.Add(this.statusMain);
			this.Controls.Add(this.toolMain);
			this.Name = "frmMain";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "FlashDown";
			this.Shown += new System.EventHandler(this.frmMain_Shown);
			this.toolMain.ResumeLayout(false);
			this.toolMain.PerformLayout();
			this.pnlSearch.ResumeLayout(false);
			this.splitMain.Panel1.ResumeLayout(false);
			this.splitMain.Panel2.ResumeLayout(false);
			this.splitMain.ResumeLayout(false);
			this.statusMain.ResumeLayout(false);
			this.statusMain.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion

		/// <summary>
		/// 带网页地址启动时,抓取网页中的Flash并显示在网页搜索虚拟文件夹中
		/// </summary>
		private void frmMain_Shown(object sender, EventArgs e)
		{
			// Without a start address nothing is fetched.
			if (mStartUrl == null) return;
			HTMLContentParserUnit objParser = new HTMLContentParserUnit();
			// The page is fetched and parsed on the UI thread, so the window waits for it.
			ArrayList links = objParser.ParseEMBEDLinks(objParser.GetHTMLContent(mStartUrl), mStartUrl);
			string webUrl = "";
			foreach (string link in links)
				webUrl = webUrl + link + "^";
			model.WebUrl = webUrl;
			// Selecting the web folder in the tree leads to the usual path-change load, which
			// shows the collected links.
			folderBrowser.DoSelectWebUrl();
		}

		private void folderBrowser_SelectedPathChanged(object sender, SelectedPathChangedEventArgs e)
		{
			try
			{
				// Every path, including the virtual ones such as "<" and "|", goes through this
				// one loader, and a failure only shows a warning.
				model.GetFlashItemsFromLocalCategory(e.SelectPath);
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message, "FlashDown", MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
		}

		private void btnThum_Click(object sender, EventArgs e)
		{
			viewManage.ShowView(FlashViewType.PrivewView);
		}

		private void btnList_Click(object sender, EventArgs e)
		{
			viewManage.ShowView(FlashViewType.ListView);
		}

		private void btnSelectAll_Click(object sender, EventArgs e)
		{
			model.ChangeFlashItemsState(true);
			// The visible view is refreshed after the state change so its check marks match the
			// model.
			viewManage.RefreshView();
		}

		private void btnSelectNone_Click(object sender, EventArgs e)
		{
			model.ChangeFlashItemsState(false);
			viewManage.RefreshView();
		}

		private void btnDownSelected_Click(object sender, EventArgs e)
		{
			// Cancelling the folder dialog starts nothing.
			if (dlgFolder.ShowDialog() == DialogResult.OK)
				model.DownLoadSelectedFlash(dlgFolder.SelectedPath);
		}

		private void btnDownAll_Click(object sender, EventArgs e)
		{
			if (dlgFolder.ShowDialog() == DialogResult.OK)
				model.DownLoadAllFlash(dlgFolder.SelectedPath);
		}

		private void btnSearch_Click(object sender, EventArgs e)
		{
			model.GetFlashLinksByBaidu(SearchUrl + HttpUtility.UrlEncode(txtSearch.Text));
		}

		private void btnNextPage_Click(object sender, EventArgs e)
		{
			// An empty NextPageUrl means the last page is shown, so the button does nothing.
			if (model.NextPageUrl != "")
				model.GetFlashLinksByBaidu(model.NextPageUrl);
		}

		private void btnAbout_Click(object sender, EventArgs e)
		{
			new frmAbout().ShowDialog();
		}

		private void flashThum_ItemDoubleClick(object sender, FlashItemFocusChangedEventArguments e)
		{
			// Opened modally on the shared model and starting at the double-clicked item, so next
			// and previous move through the current list.
			FullScreenPreview frm = new FullScreenPreview();
			frm.flashPreviewer.AttachToModel(model);
			frm.flashPreviewer.ReferFlashItem = e.FocusdItem;
			frm.ShowDialog();
		}

		private void flashThum_FlashItemFocusChanged(object sender, FlashItemFocusChangedEventArguments e)
		{
			lblStatus.Text = e.FocusdItem.Url;
		}

		/// <summary>
		/// Delegate that matches ShowStatus for BeginInvoke.
		/// </summary>
		private delegate void ShowStatusHandle(string Text);

		private void ShowStatus(string Text)
		{
			lblStatus.Text = Text;
		}

		private void model_DownloadComplete(object sender, FlashItemFocusChangedEventArguments e)
		{
			// BeginInvoke posts the update to the UI thread and returns without waiting.
			BeginInvoke(new ShowStatusHandle(ShowStatus), new object[] { "下载完成：" + e.FocusdItem.Name });
		}

		private void model_DownloadError(object sender, FlashItemFocusChangedEventArguments e)
		{
			BeginInvoke(new ShowStatusHandle(ShowStatus), new object[] { "下载失败：" + e.FocusdItem.Name });
		}
	}
}
