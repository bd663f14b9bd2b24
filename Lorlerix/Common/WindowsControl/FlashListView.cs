/*
 * A checkbox list view that shows the flash items of an attached model in one group and advert
 * rows in another, and writes each check change back to its flash item. AttachToModel stores the
 * model and subscribes to FlashItemsChanged, which leads to RefreshItem. RefreshItem starts a
 * worker thread that posts FillItems to the UI thread, waits for it, then starts a second thread
 * that posts FillADItems. Because both are queued through BeginInvoke, the list is cleared and
 * refilled before the advert rows are appended. Groups[0] holds the adverts and Groups[1] holds
 * the flash items, so both groups must exist before any refresh.
 */
using System;
using System.ComponentModel;
using System.Threading;
using System.Windows.Forms;
using Lorlerix.FlashMagic.Definition;

namespace Lorlerix.Common.WindowsControl
{
	internal class FlashListView : System.Windows.Forms.ListView, Lorlerix.FlashMagic.Definition.IView
	{
		/// <summary>
		/// Stays null until AttachToModel is called, and every fill method dereferences it.
		/// </summary>
		private Lorlerix.FlashMagic.Definition.IModel mModel;
		/// <summary> 
		/// 必需的设计器变量。
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		public FlashListView()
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
		/// 设计器支持所需的方法 - 不要使用代码编辑器 
		/// 修改此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
			this.SuspendLayout();
			this.CheckBoxes = true;
			this.HideSelection = false;
			this.Resize += new System.EventHandler(this.FlashListView_Resize);
			this.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.FlashListView_ItemCheck);
			this.ResumeLayout(false);

		}
		#endregion

		public IModel Model
		{
			get
			{
				return mModel;
			}
		}

		#region Public Methode
		public void AttachToModel(Lorlerix.FlashMagic.Definition.IModel model)
		{
			this.mModel = model;
			mModel.FlashItemsChanged +=new EventHandler(mModel_FlashItemsChanged);
		}

		public void RefreshItem()
		{
			// While the control is hidden the refresh is skipped, so a change made then only shows
			// after a later FlashItemsChanged.
			if (this.Visible == true )
			{
				// The worker threads only post delegates. All list changes run on the UI thread,
				// which requires the control's handle to exist.
				Thread thd = new Thread(new ThreadStart(DoList));
				thd.Start();
				// Waits for the first thread to post its fill, so the advert rows are added after
				// Items.Clear; the break limits the advert thread to one start.
				thd.Join();
				while (!thd.IsAlive)
				{
					thd = new Thread(new ThreadStart(DoListAD));
					thd.Start();
					break;
				}
			}
		}
		private delegate void UpListHandle();

		private void DoListAD()
		{
			this.BeginInvoke(new UpListHandle( FillADItems ));
		}

		private void FillADItems()
		{
			this.BeginUpdate();

			ListViewItem listItem;
			if ( mModel.SyncADData)
			{
				int i = 0;
				// The loop runs with i from 0 to 5, which adds six rows. ADItems must therefore
				// hold at least six entries whenever SyncADData is true.
				for (i = 0; i <= 5; i++)
				{
					listItem = Items.Add(mModel.ADItems[i].Name);
					listItem.ImageIndex = 1;
					listItem.Tag = mModel.ADItems[i].Url;
					listItem.Group = Groups[0];
				}
			}
			else
			{
				// This placeholder row has no Tag, and ItemCheck ignores it because it sits in
				// group 0.
				listItem  = Items.Add("数据读取中...");
				listItem.ImageIndex = 1;
				listItem.Group = Groups[0];
			}
			this.EndUpdate();
		}

		private void DoList()
		{
			this.BeginInvoke(new UpListHandle(FillItems));
		}

		private void FillItems()
		{
			this.BeginUpdate();
			Items.Clear();
			ListViewItem listItem;
			// Download threads remove finished items from the "|" list under this lock.
			lock (mModel.FlashItems)
			foreach (FlashItem item in mModel.FlashItems)
			{
				listItem = Items.Add(item.Name);
				listItem.ImageIndex = 0;
				// The FlashItem is kept in Tag so that ItemCheck and RefreshCheckState can cast it
				// back.
				listItem.Tag = item;
				// Setting Checked raises ItemCheck, which writes the same value back to
				// IsSelected.
				listItem.Checked = item.IsSelected;
				listItem.Group = Groups[1];
			}
			this.EndUpdate();
			if (Groups[1].Items.Count > 0)
			{
				Groups[1].Items[0].Focused = true;
			}
		}

		public void RefreshCheckState()
		{
			// Only group 1 is walked, because advert Tags hold a URL or nothing and would fail the
			// FlashItem cast.
			foreach (ListViewItem item in Groups[1].Items)
			{
				item.Checked = ((FlashItem)item.Tag).IsSelected;
			}
		}

		#endregion

		#region Private Event
		private void mModel_FlashItemsChanged(object sender, EventArgs e)
		{
			RefreshItem();
		}

		private void FlashListView_ItemCheck(object sender, ItemCheckEventArgs e)
		{
			// Checks on advert rows are not recorded anywhere.
			if (Items[e.Index].Group == Groups[0])
				return;
			((FlashItem)Items[e.Index].Tag).IsSelected = IsCheck(e.NewValue);
		}

        private void FlashListView_Resize(object sender, EventArgs e)
        {
            // Sizes the single column to the control's width less 5. It requires at least one
            // column to exist.
            Columns[0].Width = Width - 5;
        }
        #endregion

        #region Private Method

        /// <summary>
        /// Both Unchecked and Indeterminate map to false.
        /// </summary>
        private bool IsCheck(CheckState chs)
        {
            if (chs == CheckState.Checked)
                return true;
            else
                return false;
        }

        #endregion
    }
}
