/*
 * Shows each flash item of an attached model as a FlashPreviewer tile in a scrolling flow layout,
 * and reports when a tile is focused or double-clicked. AttachToModel must run first, because it
 * subscribes to the model's FlashItemsChanged. The handler for that event starts a short thread
 * that only marshals FillFlashItems back onto the UI thread with BeginInvoke. Each fill disposes
 * the previous tiles before building new ones, and mFocusPreviewer tracks the one highlighted
 * tile.
 */
using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

using Lorlerix.FlashMagic.Definition;


namespace Lorlerix.Common.WindowsControl
{
    /// <summary>
    /// Flash缩略图列表控件
    /// </summary>
    public class FlashThum : FlowLayoutPanel,IView
    {
        /// <summary>
        /// Set only by AttachToModel; every other member that reads it expects that call to have
        /// happened first.
        /// </summary>
        IModel mModel;

        public FlashThum()
        {
            InitializeComponent();
            // Lets the panel scroll when the tiles do not fit its 160x144 default size.
            AutoScroll = true;
        }      

        /// <summary>
        /// 释放资源
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
            }
            base.Dispose(disposing); //dispose the panel
        } //method

        private void InitializeComponent()
        {
            this.BackColor = SystemColors.Window;
            this.Size = new Size(160, 144);
        }
        #region IView 成员

        public IModel Model
        {
            get { return mModel; }
        }

        public void AttachToModel(IModel model)
        {
            mModel = model;
            mModel.FlashItemsChanged += new EventHandler(mModel_FlashItemsChanged);
        }
        /// <summary>
        /// A hidden panel skips the rebuild and keeps stale tiles until a later change arrives
        /// while it is visible. The worker thread exists only to call BeginInvoke, so
        /// FillFlashItems runs on the UI thread whichever thread raised the change.
        /// </summary>
        public void RefreshItem()
        {
            if (Visible)
            {
                Thread objThread;
                objThread = new Thread(new ThreadStart(DoList));
                objThread.Start();
            }
        }
       


        void mModel_FlashItemsChanged(object sender, EventArgs e)
        {
            RefreshItem();
        }
       
        delegate void UpListHandle();
        

        void DoList()
        {
            this.BeginInvoke(new UpListHandle(FillFlashItems));             
        }
       
        void FillFlashItems()
        {

            // ClearFlashPlayer empties and disposes the old previewers and their Flash players.
            ClearFlashPlayer();
            FlashPreviewer obj;
            FlashItem objFlashItem;
            int i;
            // Download threads remove finished items from the "|" list under this lock.
            lock (mModel.FlashItems)
            for (i = 0; i < mModel.FlashItems.Count; i++)
            {
               objFlashItem=mModel.FlashItems[i];
               // Layout is suspended and resumed within the same iteration, so each tile is laid
               // out as soon as it is added.
               SuspendLayout();
               obj= new FlashPreviewer();
               obj.AttachToModel(Model);
               // The tile stays hidden while its handlers, size and item are set, and is shown
               // once ReferFlashItem is assigned.
               obj.Visible = false;
               obj.ShowSelectCheck = true;
               Controls.Add(obj);
               obj.MyClick += new EventHandler(obj_MyClick);
               obj.MyDoubleClick += new EventHandler(obj_MyDoubleClick);                                     
               obj.Height = 115;
               obj.Width = 175;
               obj.ReferFlashItem = objFlashItem;
               obj.Visible = true;
               obj.DoSelect(objFlashItem.IsSelected);
               ResumeLayout();
            }
        }
        /// <summary>
        /// 刷新复选框状态
        /// </summary>
        public void RefreshCheckState()
        {
            FlashPreviewer obj;
            // Every child is cast to FlashPreviewer, so the panel must hold no other kind of
            // control.
            foreach (Control item in Controls)
            {
                obj = (FlashPreviewer)item;
                obj.DoSelect(obj.ReferFlashItem.IsSelected);
            }
        }

        /// <summary>
        /// 清除占用的Flash资源
        /// </summary>
        public void ClearFlashPlayer()
        {
            foreach (Object item in Controls)
            {
                ((FlashPreviewer)item).EmptyFlashPlayer();
            }
            // Disposing a previewer also removes it from Controls.
            while (Controls.Count > 0) Controls[0].Dispose();
        }

        #endregion

        /// <summary>
        /// 当前Flash项目改变事件
        /// </summary>
        public event FlashItemFocusChangedHandler FlashItemFocusChanged;


        private FlashPreviewer mFocusPreviewer;
        
        /// <summary>
        /// 当前Flash项目改变事件 OnFlashItemFocusChanged
        /// </summary>
        /// <param name="e"></param>
        protected void OnFlashItemFocusChanged(FlashItemFocusChangedEventArguments e)
        {
            if (FlashItemFocusChanged != null)
                FlashItemFocusChanged(this, e);
        }

        /// <summary>
        /// 列表被点击
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void obj_MyClick(object sender, EventArgs e)
        {
            FlashPreviewer obj = (FlashPreviewer)sender;
            // Clicking the tile that already has focus changes nothing and raises no event.
            if (!(mFocusPreviewer == obj))
            {
                // The previous tile goes back to the Control color and the clicked one gets
                // Highlight, so only one tile is highlighted at a time.
                if(mFocusPreviewer!=null) mFocusPreviewer.BackColor = SystemColors.Control;
                obj.BackColor = SystemColors.Highlight;
                mFocusPreviewer = obj;
                OnFlashItemFocusChanged(new FlashItemFocusChangedEventArguments(obj.ReferFlashItem));
            }
        }
        /// <summary>
        /// 当列表被双击
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void obj_MyDoubleClick(object sender, EventArgs e)
        {
            FlashPreviewer obj = (FlashPreviewer)sender;
            // A double click raises ItemDoubleClick with the tile's item and leaves focus and
            // highlighting unchanged.
            onItemDoubleClick(new FlashItemFocusChangedEventArguments(obj.ReferFlashItem));
        }
        
        /// <summary>
        /// 当前Item被双击
        /// </summary>
        public event FlashItemFocusChangedHandler ItemDoubleClick;
        
        private void onItemDoubleClick(FlashItemFocusChangedEventArguments e)
        {
            if (ItemDoubleClick != null)
            {
                ItemDoubleClick(this, e);
            }
        }
        
    }
}
