/*
 * Switches the visible view between the list control and the thumbnail preview control, and tracks
 * the one showing in mCurrentView. Both List and Thum must be assigned before RefreshView or
 * ShowView is called, because each method uses both. ShowView does nothing when the requested view
 * is already current. Otherwise it hides both controls, shows the chosen one and reloads its
 * items. RefreshView only re-syncs the check state of the current view.
 */
using Lorlerix.Common.WindowsControl;
using Lorlerix.Common.Unit;
using Lorlerix.FlashMagic.FlashDown;
using Lorlerix.FlashMagic.Definition;
using System.Windows.Forms;
namespace Lorlerix.FlashMagic.Definition
{
    /// <summary>
    /// 这个类用来管理各个表现界面之间的切换、互动
    /// 管理的界面有文件清单/列表/内码窗口/等等
    /// </summary>
    public class ViewManage
    {
        private FlashViewType mCurrentView;
        private FlashThum mThum ;
        private FlashListView mList;
        private FlashLookType mLookType;
        public FlashLookType LookType
        {
            get{return mLookType;}
            set{ mLookType = value;}
        }
        public FlashViewType CurrentView
        {
            get{return mCurrentView;}
        }
        public FlashThum Thum
        {
            get{ return mThum;}
            set{ mThum = value;}
        }
        internal FlashListView List
        {
            get{ return mList;}
            set{ mList = value;}
        }
        /// <summary>
        /// 刷新显示
        /// </summary>
        public void RefreshView()
        {
            mList.Visible = false;
            mThum.Visible = false;
            // A view value other than these two leaves both controls hidden; this also holds in
            // ShowView.
            if(mCurrentView == FlashViewType.ListView)
            {
                mList.Visible = true;
                mList.RefreshCheckState();
            }
            else if( mCurrentView == FlashViewType.PrivewView)
            {
                mThum.Visible = true;
                mThum.RefreshCheckState();
            }
        }
        /// <summary>
        /// 显示指定的界面
        /// </summary>
        /// <param name="View"></param>
        public void ShowView(FlashViewType View)
        {
            // The early return means that asking for the current view again does not reload its
            // items.
            if(mCurrentView == View)return;
            mCurrentView = View;
            mList.Visible = false;
            mThum.Visible = false;
            if(View == FlashViewType.ListView)
            {
                mList.Visible = true;
                mList.RefreshItem();
                // Switching to the list also clears the thumbnail control's Flash player.
                mThum.ClearFlashPlayer();
            }
            else if(View == FlashViewType.PrivewView)
            {
                mThum.Visible = true;
                mThum.RefreshItem();
            }
        }
    }
}
