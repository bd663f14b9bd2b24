/*
 * Shows a folder tree with fixed top-level entries (web search, current downloads, the library,
 * the desktop and the IE cache) and reports the chosen path through SelectedPathChanged. CreatTree
 * builds the roots once from the constructor and fills the library from the subfolders of
 * DataPath. It loads the desktop, My Documents and drive folders two levels deep with
 * GetAllChildrenNode, and AfterExpand reloads an expanded disk folder the same way so its children
 * keep their expand glyphs. Node Tags carry the path, and a "?" in a Tag marks a node that is
 * never expanded from disk. The context menu creates or deletes library categories and then
 * rebuilds only the library node.
 */
using System;
using System.Windows;
using System.Windows.Forms;
using System.Drawing;
using Lorlerix.Common.Unit;
using System.IO;

namespace Lorlerix.Common.WindowsControl
{
	/// <summary>
	/// Makes SelectedPathChanged the event the designer wires by default for this control.
	/// </summary>
	[System.ComponentModel.DefaultEvent("SelectedPathChanged")]
	internal class FolderBrowser :System.Windows.Forms.UserControl 
	{
		System.Windows.Forms.TreeView tvwFolder;
		System.ComponentModel.IContainer components;
		/// <summary>
		/// Library root: each subfolder is one category under the FlashDown库 node.
		/// </summary>
		private string DataPath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + @"\FlashDownSettings";
		private System.Windows.Forms.ImageList imageFolder;
		#region 属性
		/// <summary>
		/// Path taken from the Tag of the last selected node; empty before any selection and after
		/// selecting a node whose Tag is only "?".
		/// </summary>
		private string m_SelectPath="";
		/// <summary>
		/// Folder names skipped while loading, compared case-insensitively as whole strings.
		/// </summary>
		private string[] m_FilterStrings=new string[] {"System Volume Information"};

        [System.ComponentModel.Description("当前选中的路径")]
		public string SelectedPath
		{
			get{return m_SelectPath;}
		}
		#endregion

		private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
		private System.Windows.Forms.ToolStripMenuItem 新建文件夹ToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem 删除文件夹ToolStripMenuItem;
		public FolderBrowser()
		{
			// 该调用是 Windows.Forms 窗体设计器所必需的。
			InitializeComponent();

			// Runs after InitializeComponent so tvwFolder and its image list exist; the whole tree
			// is built once here, and later only the library node is rebuilt.
			CreatTree(tvwFolder);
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

		#region 刷新库文件夹
		private void RefreshCustomTree()
		{
			internalRefreshCustomTree(tvwFolder);
		}
		private void internalRefreshCustomTree(TreeView tvMyTreeView)
		{
			// Nodes[2] is the library root only by its position in CreatTree, so the roots must
			// exist before this runs and their order must be kept.
			tvMyTreeView.Nodes[2].Nodes.Clear();
			if(!Directory.Exists(DataPath))
			{
				Directory.CreateDirectory(DataPath);
			}
			
			TreeNode tnChild;
			string strChildPath;
			string[] strChildPaths;

			string[] FlashDataPathList = Directory.GetDirectories(DataPath);

			for (int i = 0; i < FlashDataPathList.Length; i++)
			{
				strChildPath =FlashDataPathList[i] ;
				// The last segment becomes the label, e.g. ...\FlashDownSettings\Games shows as
				// Games, while the Tag keeps the full path that AfterSelect and delete rely on.
				strChildPaths = strChildPath.Split(Path.DirectorySeparatorChar);
				tnChild = tvMyTreeView.Nodes[2].Nodes.Add(strChildPaths[strChildPaths.Length - 1]);
				tnChild.Tag = strChildPath;
			}
		}

		#endregion
		private void CreatTree(TreeView tvMyTreeView)
		{
			// Root order fixes the indexes used here and elsewhere: 0 web search, 1 downloads, 2
			// library, 3 desktop, 4 IE cache; inserting a root shifts them all.
			tvMyTreeView.Nodes.Clear();
			// The "?" keeps AfterExpand from treating these Tags as disk paths; AfterSelect drops
			// the first character, so this node reports ">" as its path.
			tvMyTreeView.Nodes.Add("网页搜索虚拟文件夹").Tag="?>";
			tvMyTreeView.Nodes.Add("当前正在下载Flash文件列表").Tag="?|";
			tvMyTreeView.Nodes.Add("FlashDown库").Tag="?";
			internalRefreshCustomTree(tvMyTreeView);
			TreeNode  t = new TreeNode(); 
			t.Text="桌面";
			t.ImageIndex=(int)FolderIconType.DeskTop;
			t.SelectedImageIndex=(int)FolderIconType.DeskTop;
			t.Tag="?"+Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory);
			tvMyTreeView.Nodes.Add(t); 
			tvMyTreeView.Nodes.Add("IE缓存虚拟文件夹").Tag="?<";
            
			tvMyTreeView.Nodes[0].ImageIndex=6;
			tvMyTreeView.Nodes[0].SelectedImageIndex=6;
			tvMyTreeView.Nodes[2].ImageIndex=8;
			tvMyTreeView.Nodes[2].SelectedImageIndex=8;
			tvMyTreeView.Nodes[4].ImageIndex=7;
			tvMyTreeView.Nodes[4].SelectedImageIndex=7;
			tvMyTreeView.Nodes[1].ImageIndex=9;
			tvMyTreeView.Nodes[1].SelectedImageIndex=9;
			
			TreeNode MyTN= new TreeNode();
			MyTN.Text="我的文档";
			MyTN.ImageIndex=(int)FolderIconType.MyDocumment;
			MyTN.SelectedImageIndex=(int)FolderIconType.MyDocumment;
			MyTN.Tag="?"+Environment.GetFolderPath(Environment.SpecialFolder.Personal);
			// My Documents and My Computer must stay the first two desktop children, because
			// documents are filled into Nodes[3].Nodes[0] and drives into Nodes[3].Nodes[1].
			tvMyTreeView.Nodes[3].Nodes.Add(MyTN); 
			TreeNode MyTN2= new TreeNode();
			MyTN2.Text="我的电脑";
			MyTN2.ImageIndex=(int)FolderIconType.Computer;
			MyTN2.SelectedImageIndex=(int)FolderIconType.Computer;
			MyTN2.Tag="?"+Environment.GetFolderPath(Environment.SpecialFolder.MyComputer);
			tvMyTreeView.Nodes[3].Nodes.Add(MyTN2); 
			//先建展开2个文件夹
			tvMyTreeView.Nodes[2].Expand();
			tvMyTreeView.Nodes[3].Expand();
			//填充桌面子文件夹
			string desktop=Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory);
			// TN is a detached holder whose children are moved into the tree; null means the
			// desktop folder could not be listed, and then nothing is added.
			TreeNode TN= GetAllChildrenNode(desktop);
			int l;
			if (TN!=null && TN.Nodes.Count>0)
			{
				for ( l=0;l<TN.Nodes.Count;l++)
				{
					if( !IsFilteredFolder(TN.Nodes[l].Text))
					{
						tvMyTreeView.Nodes[3].Nodes.Add(TN.Nodes[l]);
					}
				}
			}
			//填充各盘
			string[] Drivers=Directory.GetLogicalDrives();
			l=0;
			for (;l<Drivers.Length;l++)
			{
				
				// Exact string comparison, so only the "A:\" root as returned by GetLogicalDrives
				// is skipped.
				if(Drivers[l]!="A:\\") //不是软盘
				{
					if(pathCanRead(Drivers[l]))//能读
					{
						TreeNode tn=GetAllChildrenNode(Drivers[l]);
						// The label is the volume information plus the drive letter, e.g.
						// "System(C)" for C:\; the Tag has no "?", so drives expand from disk.
						tn.Text=Kernel32Unit.GetVolumeInformation(Drivers[l])+ "("+Drivers[l].Substring(0,1)+")";
						tn.Tag=Drivers[l];
						tn.ImageIndex=(int)FolderIconType.Drive;
						tn.SelectedImageIndex=(int)FolderIconType.Drive;
						tvMyTreeView.Nodes[3].Nodes[1].Nodes.Add(tn);
					}
				}
			}
			//默认我的文档及子文件夹
			TreeNode MyTN2N=GetAllChildrenNode(Environment.GetFolderPath(Environment.SpecialFolder.Personal));
			if (MyTN2N.Nodes.Count>0)
			{
				for ( l=0;l<MyTN2N.Nodes.Count;l++)
				{
					if( !IsFilteredFolder(MyTN2N.Nodes[l].Text))
					{
						tvMyTreeView.Nodes[3].Nodes[0].Nodes.Add(MyTN2N.Nodes[l]);
					}
				}
			}
		}


        private void tvMyTreeView_AfterExpand(object sender, TreeViewEventArgs e)
        {

            // Virtual nodes and the desktop, documents and computer entries carry "?" in their
            // Tags and are not reloaded.
            if (e.Node.Tag == null || e.Node.Tag.ToString().IndexOf("?") != -1) return;

            tvwFolder.BeginUpdate();

            // Drops the preloaded grandchildren and reloads two levels, so each visible child has
            // its own children loaded again and shows an expand glyph.
            e.Node.Nodes.Clear();

            TreeNode TN = GetAllChildrenNode(e.Node.Tag.ToString());

            // GetAllChildrenNode gives null when the folder can't be read any more.
            for (int i = 0; TN != null && i < TN.Nodes.Count; i++)
            {

                e.Node.Nodes.Add(TN.Nodes[i]);
            }
            tvwFolder.EndUpdate();
        }


		/// <summary>
		/// Returns the text after the last backslash, e.g. C:\Data\Movies gives Movies; a drive
		/// root such as C:\ gives an empty string.
		/// </summary>
		private string PathToText(string path)
		{
				
				string DilimiterChar="\\";
				int i=path.LastIndexOf(DilimiterChar);
				int j=i+1; 
				string strChild=path.Substring(j);
				return strChild;
		}
		/// <summary>
		/// Moves the child nodes of sTN under a fresh node; a null source gives an empty node.
		/// </summary>
		private TreeNode CopyNodeToNode(TreeNode sTN)
		{
			
			TreeNode TN=new TreeNode();
			if (sTN!=null)
			{
				if (sTN.Nodes.Count>0)
					for (int i=0;i<sTN.Nodes.Count;i++)
					{
						TN.Nodes.Add(sTN.Nodes[i]);

					}
			}
			return TN;
		}

		/// <summary>
		/// Any exception from listing the root, such as a drive that is not ready, counts as
		/// unreadable.
		/// </summary>
		private bool pathCanRead(string drive)
		{
				try
				{
					Directory.GetDirectories(drive);
					return true;
				}
				catch 
				{
					return false;
				}
       }

		/// <summary>
		/// Builds a detached node whose children are the subfolders of path and whose grandchildren
		/// are their subfolders, skipping filtered names; the returned node itself has no text or
		/// Tag.
		/// </summary>
		private TreeNode GetAllChildrenNode(string path)
		{
			try
			{
					TreeNode  TN= new TreeNode();
					int First=-1;
					// The whole path is matched here, so only a filter entry equal to the full
					// path stops the listing; the result is then an empty node, not null.
					if (IsFilteredFolder(path))return TN;
					string[] strChilds=Directory.GetDirectories(path);
					for (int i=0;i<strChilds.Length;i++)
					{
						
						string strdirs=strChilds[i];
						string strChildu=PathToText(strdirs);
						try
						{
							if( !IsFilteredFolder(strChildu)) //我增加了过滤系统文件夹
							{
								TreeNode TNChild= new TreeNode();
								TNChild.Tag=strChilds[i];
								TNChild.Text=PathToText(strChilds[i]);
								TN.Nodes.Add(TNChild);
								// First holds the index of the child just added so its
								// grandchildren attach to it; it advances only when a child is
								// added.
								First=First+1;
								if( IsFilteredFolder(TNChild.Text)==false)//我增加了过滤系统文件夹如果不是，循环孩子
								{
									// If this listing fails, the child stays without grandchildren
									// and the error only goes to debug output.
									string[] strGChilds=Directory.GetDirectories(TNChild.Tag.ToString());
									for (int j=0;j<strGChilds.Length;j++)
									{
										try
										{
											
											 string strGdirs=strGChilds[j];
											 string strGChildu=PathToText(strGdirs);
											 if (IsFilteredFolder(strGChildu)==false) //我增加了过滤系统文件夹
											 {
											 
												 TreeNode TNGChild= new TreeNode();
												 TNGChild.Tag=strGChilds[j];
												 TNGChild.Text=PathToText(strGChilds[j]);
												 TN.Nodes[First].Nodes.Add(TNGChild);
											 }
										}
										catch (Exception e3)
										{System.Diagnostics.Debug.WriteLine(e3.ToString());}
									}
								}
							}
						}
						catch (Exception e2)
						{System.Diagnostics.Debug.WriteLine(e2.ToString());}
					
					}
					return TN;
			}
			catch (Exception e1)
			{System.Diagnostics.Debug.WriteLine(e1.ToString());
				// Null only when path itself cannot be listed; errors deeper down are logged and
				// skipped.
				return null;}
		}

		#region 自定义属性
		[System.ComponentModel.Description("要过滤的文件夹名称")]
		public string[] FilterStrings
		{
			get{return m_FilterStrings;}
			set{
				m_FilterStrings=value;
				// Only repaints; nodes already loaded keep their children, and the new list
				// applies to folders listed afterwards.
				this.Invalidate();
			}
		}
		#endregion



		#region 自定义方法
		private bool IsFilteredFolder(string path)
		{
			bool Returnvalue=false;
			for (int i=0;i<FilterStrings.Length;i++)
			{
				// Case-insensitive whole-string match; an empty filter array filters nothing.
				if (path.ToLower()==FilterStrings[i].ToLower())
				{
					Returnvalue=true;
					break;
				}
			}
			return Returnvalue;

		}
		#endregion

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FolderBrowser));
			this.tvwFolder = new System.Windows.Forms.TreeView();
			this.imageFolder = new System.Windows.Forms.ImageList(this.components);
			this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.新建文件夹ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.删除文件夹ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.contextMenuStrip1.SuspendLayout();
			this.SuspendLayout();
			// 
			// tvwFolder
			// 
			this.tvwFolder.ContextMenuStrip = this.contextMenuStrip1;
			this.tvwFolder.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tvwFolder.ImageIndex = 0;
			this.tvwFolder.ImageList = this.imageFolder;
			this.tvwFolder.Location = new System.Drawing.Point(0, 0);
			this.tvwFolder.Name = "tvwFolder";
			this.tvwFolder.SelectedImageIndex = 1;
			this.tvwFolder.Size = new System.Drawing.Size(160, 146);
			this.tvwFolder.TabIndex = 0;
			this.tvwFolder.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.tvwFolder_AfterSelect);
			this.tvwFolder.AfterExpand += new System.Windows.Forms.TreeViewEventHandler(this.tvMyTreeView_AfterExpand);
			this.tvwFolder.MouseDown += new System.Windows.Forms.MouseEventHandler(this.tvwFolder_MouseDown);
			// 
			// imageFolder
			// 
			this.imageFolder.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageFolder.ImageStream")));
			this.imageFolder.TransparentColor = System.Drawing.Color.Transparent;
			this.imageFolder.Images.SetKeyName(0, "");
			this.imageFolder.Images.SetKeyName(1, "");
			this.imageFolder.Images.SetKeyName(2, "");
			this.imageFolder.Images.SetKeyName(3, "");
			this.imageFolder.Images.SetKeyName(4, "");
			this.imageFolder.Images.SetKeyName(5, "");
			this.imageFolder.Images.SetKeyName(6, "");
			this.imageFolder.Images.SetKeyName(7, "");
			this.imageFolder.Images.SetKeyName(8, "");
			this.imageFolder.Images.SetKeyName(9, "");
			// 
			// contextMenuStrip1
			// 
			this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.新建文件夹ToolStripMenuItem,
            this.删除文件夹ToolStripMenuItem});
			this.contextMenuStrip1.Name = "contextMenuStrip1";
			this.contextMenuStrip1.Size = new System.Drawing.Size(153, 70);
			this.contextMenuStrip1.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStrip1_Opening);
			// 
			// 新建文件夹ToolStripMenuItem
			// 
			this.新建文件夹ToolStripMenuItem.Name = "新建文件夹ToolStripMenuItem";
			this.新建文件夹ToolStripMenuItem.Size = new System.Drawing.Size(130, 22);
			this.新建文件夹ToolStripMenuItem.Text = "新建文件夹";
			this.新建文件夹ToolStripMenuItem.Click += new System.EventHandler(this.新建文件夹ToolStripMenuItem_Click);
			// 
			// 删除文件夹ToolStripMenuItem
			// 
			this.删除文件夹ToolStripMenuItem.Name = "删除文件夹ToolStripMenuItem";
			this.删除文件夹ToolStripMenuItem.Size = new System.Drawing.Size(130, 22);
			this.删除文件夹ToolStripMenuItem.Text = "删除文件夹";
			this.删除文件夹ToolStripMenuItem.Click += new System.EventHandler(this.删除文件夹ToolStripMenuItem_Click);
			// 
			// FolderBrowser
			// 
			this.Controls.Add(this.tvwFolder);
			this.Name = "FolderBrowser";
			this.Size = new System.Drawing.Size(160, 146);
			this.contextMenuStrip1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#region 触发事件
		public event PathChangedEventHandler SelectedPathChanged;

		private void OnSelectedPathChanged(SelectedPathChangedEventArgs e)
		{
			if (SelectedPathChanged != null)
			{
				SelectedPathChanged(this, e);  
			}
		} 
		#endregion

		#region 事件里的代码
		/// <summary>
		/// Values are indexes into imageFolder; the root nodes in CreatTree use the literal indexes
		/// 6 to 9 of the same list.
		/// </summary>
		enum FolderIconType
		{
			Drive=5,
			MyDocumment=4,
			Computer=3,
			DeskTop=2
		}
		/// <summary>
		/// A Tag containing "?" loses its first character, so "?C:\Users\Desktop" gives
		/// "C:\Users\Desktop". A Tag of only "?", the library root, clears SelectedPath and returns
		/// without raising the event.
		/// </summary>
		private void tvwFolder_AfterSelect(object sender, System.Windows.Forms.TreeViewEventArgs e)
		{
			if (e.Node.Tag==null) return;
			if(e.Node.Tag.ToString().IndexOf("?")!=-1)
			{
				if (e.Node.Tag .ToString().Length==1)
				{
					m_SelectPath="";
					return;
				}
				m_SelectPath =e.Node.Tag.ToString().Substring(1,e.Node.Tag.ToString().Length-1);
				
			}
			else
			{
				m_SelectPath =e.Node.Tag.ToString();      
			}
			OnSelectedPathChanged(new SelectedPathChangedEventArgs(m_SelectPath));
		}
#endregion

		/// <summary>
		/// Setting SelectedNode raises AfterSelect, so listeners receive "&gt;" from the web search
		/// node's Tag.
		/// </summary>
		public void DoSelectWebUrl()
		{
			tvwFolder.SelectedNode=tvwFolder.Nodes[0];
		}

		/// <summary>
		/// A right-click selects the node under the pointer before the menu opens, so Opening and
		/// the delete handler see the clicked node and the SelectedPath set for it.
		/// </summary>
		private void tvwFolder_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			Point  p  = new   Point(e.X,e.Y); 

			if (tvwFolder.GetNodeAt(p)!=null)
			{
				if (e.Button== MouseButtons.Right)
				{
					tvwFolder.SelectedNode = tvwFolder.GetNodeAt(p);
				}
			}
		}

		/// <summary>
		/// The category is a folder directly under DataPath; an existing name shows a warning and
		/// nothing is created, otherwise only the library node is rebuilt.
		/// </summary>
		private void 新建文件夹ToolStripMenuItem_Click(object sender, EventArgs e)
		{
			using (CreateCategory frm=new CreateCategory())
			if (frm.ShowDialog()==DialogResult.OK)
			{
				if (Directory.Exists(DataPath+@"\"+frm.NewCategoryName))
				{
					MessageBox.Show("文件夹已经存在，请另起一个名称!","FlashDown",MessageBoxButtons.OK,MessageBoxIcon.Warning);
				}
				else
				{
					Directory.CreateDirectory(DataPath+@"\"+frm.NewCategoryName);
					RefreshCustomTree();
				}
			}
		}

		private void 删除文件夹ToolStripMenuItem_Click(object sender, EventArgs e)
		{
			if(MessageBox.Show("确定要删除此文件夹吗?","FlashDown",MessageBoxButtons.YesNo,MessageBoxIcon.Question)==DialogResult.Yes)
			{
				// SelectedPath is the category's full path set by AfterSelect; the movies in it
				// are deleted with it.
				Directory.Delete(SelectedPath, true);
				RefreshCustomTree();
			}
		}

		private void contextMenuStrip1_Opening(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// New is offered only on the library root and delete only on its descendants (FullPath
			// starting "FlashDown库\" with the default separator). Without a selected node
			// there is nothing to offer.
			if (tvwFolder.SelectedNode==null)
			{
				e.Cancel=true;
			}
			else if (tvwFolder.SelectedNode.Text=="FlashDown库")
			{
				新建文件夹ToolStripMenuItem.Enabled=true;
				删除文件夹ToolStripMenuItem.Enabled=false;
			}
			else if(tvwFolder.SelectedNode.FullPath.IndexOf(@"FlashDown库\")!=0)
			{
				新建文件夹ToolStripMenuItem.Enabled=false;
				删除文件夹ToolStripMenuItem.Enabled=false;
			}
			else 
			{
				新建文件夹ToolStripMenuItem.Enabled=false;
				删除文件夹ToolStripMenuItem.Enabled=true;				
			}
		}

	}
	#region 消息事件SelectedPathChangedEventArgs类
	/// <summary>
	/// 提供在选中路径改变事件中使用的数据。
	/// </summary>
	internal class SelectedPathChangedEventArgs : System.EventArgs
	{
		#region 定义内部字段变量
		private  string m_SelectPath;
		#endregion

		#region 公共属性定义
		public string SelectPath
		{
			get{return m_SelectPath;}
		}
		#endregion

		#region 实构造器
		public SelectedPathChangedEventArgs(string  SelectPath)
		{
			m_SelectPath = SelectPath;
		}
		#endregion

	}
	#endregion

}
