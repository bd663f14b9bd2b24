using System;

namespace Lorlerix.FlashMagic.Definition
{
    /// <summary>
    /// The data side of the model/view split: holds the found items and the download set, and
    /// raises FlashItemsChanged when the list is replaced.
    /// </summary>
    public interface IModel
    {
        /// <summary>
        /// 当前网站中包含的所有Flash动画
        /// </summary>
        FlashItemCollection FlashItems { get;}
        
		/// <summary>
        /// 当前要下载的Flash集合
        /// </summary>
        FlashItemCollection DownloadFlashItems { get;  } 
        /// <summary>
        /// 当前网页地址
        /// </summary>
        String WebUrl { get; set; }

		/// <summary>
		/// 当Flash列表发生改变时发生
		/// </summary>
        event System.EventHandler FlashItemsChanged;

		/// <summary>
		/// Typed with FlashItemFocusChangedHandler, not FlashItemDownloadCompleteHandler, so
		/// subscribers get FlashItemFocusChangedEventArguments.
		/// </summary>
		event FlashItemFocusChangedHandler DownloadComplete;
        #region 方法

		/// <summary>
		/// 从Web上获取Flash动画
		/// </summary>
        void GetFlashItemsFromWeb();
        
        /// <summary>
        /// 下载单个Flash
        /// </summary>
        /// <param name="vMedia"></param>
        /// <param name="LocationPath"></param>
		void DownSingleFlashItem(FlashItem vMedia, String LocationPath);
        /// <summary>
        /// 下载所有Flashm
        /// </summary>
        /// <param name="LocationgPath"></param>
        void DownLoadAllFlash(String LocationgPath);

        /// <summary>
        /// 下载指定Flash
        /// </summary>
        /// <param name="LocationPath"></param>
        void DownLoadSelectedFlash(String LocationPath);
       
		/// <summary>
		/// 从Ie缓存中获取Flash
		/// </summary>
		void GetFlashItemFromIeCache();
		/// <summary>
		/// 从本地路径中获取Flash
		/// </summary>
		/// <param name="LocalPath"></param>
        void GetFlashItemsFromLocalCategory(String LocalPath);
        /// <summary>
        /// 改面变单个Flash的选定状态
        /// </summary>
        /// <param name="ItemKey"></param>
        /// <param name="Checked"></param>
		void ChangeFlashItemCheckState(String ItemKey, bool Checked);
		/// <summary>
		/// 改当所有选定状态 
		/// </summary>
		/// <param name="Checked"></param>
		void ChangeFlashItemsState(bool Checked);
        /// <summary>
        /// 打开IE浏览器到这个Flash所在的网站
        /// </summary>
        /// <param name="FlashUrl"></param>
        void OpenFlashWebSite(String FlashUrl);
        #endregion

		#region 属性
		/// <summary>
		/// 获取配置信息
		/// </summary>
		FlashMagicConfig MyConfig
		{
			// Read-only; the configuration is supplied by the model, not set by views.
			get;
		}
		/// <summary>
		/// 获取本地商业数据是否与在线的同步： True  已经与在线的同步 反之，则False
		/// </summary>
        bool SyncADData
		{
			// True when local ad data matches the online copy, false otherwise.
			get;
		}
		/// <summary>
		/// 获取商业Flash的集合
		/// </summary>
        FlashItemCollection ADItems
		{
			// Ad items are a separate collection from FlashItems.
			get;
		}
		#endregion


    }
}
