/*
 * Holds the current list of flash items that views display, fills it from several sources, and
 * downloads items to disk on background threads. Each source replaces mFlashItems and raises
 * FlashItemsChanged so that views rebuild. The sources are a '^'-joined link string, a parsed
 * search results page, a local folder, the IE cache, or the download queue itself. A download adds
 * the item to mDownloadItems, runs a FileDown on its own thread, and removes the item by key when
 * that FileDown reports completion or error. mDownloadItems also serves as the lock object for
 * both lists, and config.xml in the application folder is loaded at construction.
 */
using System;
using System.Collections.Generic;
using Lorlerix.FlashMagic.IECache;
using System.IO;
using Lorlerix.FlashMagic.FlashDown;
using System.Threading;
using Lorlerix.FlashMagic.Definition;
using Lorlerix.FlashMagic.Common.Unit;
using Lorlerix.Common.Unit;
using System.Windows.Forms;

namespace Lorlerix.FlashMagic.Data
{
    /// <summary>
    /// Flash模型,负责收集数据、更新并管理flashitem
    /// </summary>
    public class FlashModel:IModel
    {
        /// <summary>
        /// FlashItem获取成功事件
        /// </summary>
        public event FlashItemFocusChangedHandler DownloadComplete;
        /// <summary>
        /// FlashItem下载失败事件
        /// </summary>
        public event FlashItemFocusChangedHandler DownloadError;

        /// <summary>
        /// Links joined with '^', written by GetFlashLinksByBaidu or the WebUrl setter and split
        /// again by GetFlashItemsFromWeb.
        /// </summary>
        private String mWebUrl = "";
        /// <summary>
        /// Link to the next results page, parsed from the last search page and only stored here for
        /// callers of NextPageUrl.
        /// </summary>
        private String mNextPageUrl = "";
        /// <summary>
        /// Stays null until the background fetch in mGetADItems finishes.
        /// </summary>
        private FlashItemCollection mobjADItems;
        private FlashMagicConfig mMyConfig;
        private FlashItemCollection mFlashItems;//当前Flash集合 
        /// <summary>
        /// Items queued for download that have not yet completed or failed; it is the same instance
        /// as mFlashItems while the "|" source is selected.
        /// </summary>
        private FlashItemCollection mDownloadItems;//记录当前已经下载的列表

        /// <summary>
        /// Becomes true only when the background fetch returns at least one item; no shown code
        /// sets it back to false.
        /// </summary>
        public Boolean isSyncADData = false;

        /// <summary>
        /// 构造函数
        /// </summary>
        public FlashModel()
        {
            mDownloadItems = new FlashItemCollection();
            mFlashItems = new FlashItemCollection();
            // Config is loaded before any caller can read MyConfig.
            RefreshConfig();
        }

        /// <summary>
        /// 打开Flash的网址
        /// </summary>
        /// <param name="FlashUrl">Flash链接</param>
        public void OpenFlashWebSite(String FlashUrl)
        {
            if (FlashUrl.ToLower().IndexOf("http://") == -1 && FlashUrl.ToLower().IndexOf("https://") == -1) return;
            HTMLContentParserUnit ContentUnit = new HTMLContentParserUnit();
            String WebSite = ContentUnit.GetURLDomainName(FlashUrl);
            System.Diagnostics.Process.Start(WebSite);
        }

        /// <summary>
        /// 刷新外观
        /// </summary>
        public void RefreshConfig()
        {
            // Replaces the whole config object, so references taken earlier from MyConfig keep the
            // old values.
            mMyConfig =(FlashMagicConfig)new XmlSerialHelper().DeSerial(Application.StartupPath+"\\config.xml");
        }

        /// <summary>
        /// 保存外观
        /// </summary>
        public void SaveConfig()
        {
            // Writes the current MyConfig back to the same file that RefreshConfig reads.
            new XmlSerialHelper().Serial(Application.StartupPath+"\\config.xml", mMyConfig);
        }

        #region IModel 成员

        public FlashItemCollection ADItems
        {
            get { return mobjADItems; }
        }
        /// <summary>
        /// 配置信息
        /// </summary>
        public FlashMagicConfig MyConfig
        {
            get { return mMyConfig; }
        }

        public Boolean SyncADData
        {
            get { return isSyncADData; }
        }

        /// <summary>
        /// 触发下载错误事件
        /// </summary>
        /// <param name="e"></param>
        protected void OnDownloadError(FlashItemFocusChangedEventArguments e)
        {
            if (DownloadError != null)
                DownloadError(this, e);
        }

        /// <summary>
        /// 触发下载完毕事件
        /// </summary>
        /// <param name="e"></param>
        protected void OnDownloadComplete(FlashItemFocusChangedEventArguments e)
        {
            if (DownloadComplete != null)
                DownloadComplete(this, e);
        }

        /// <summary>
        /// 当前flash项目
        /// </summary>
        public FlashItemCollection FlashItems
        {
            get
            {
                return mFlashItems;
            }
        }

        public FlashItemCollection DownloadFlashItems
        {
            get
            {
                return mDownloadItems;
            }
        }

        public event EventHandler FlashItemsChanged;

        protected void OnFlashItemsChanged()
        {
            if (FlashItemsChanged != null)
            {
                FlashItemsChanged(this, new EventArgs());
            }
        }

        /// <summary>
        /// 下载全部Flash
        /// </summary>
        /// <param name="LocationPath"></param>
        public void DownLoadAllFlash(String LocationPath)
        {
            //循环下载全部
            // A copy is enumerated: while the "|" source is shown, mFlashItems is the download
            // list that DownSingleFlashItem adds to.
            System.Collections.ArrayList items;
            lock (mDownloadItems) items = new System.Collections.ArrayList(mFlashItems);
            foreach (FlashItem objFlashItem in items)
            {                
                DownSingleFlashItem(objFlashItem, LocationPath);
            }
        }

        /// <summary>
        /// Each call creates its own FileDown and thread, so queuing many items starts that many
        /// concurrent downloads. The target path is LocationPath, a backslash, the sanitized name
        /// and ".swf"; for example, folder D:\swf and name "a:b" give D:\swf\a_b.swf.
        /// </summary>
        public void DownSingleFlashItem(FlashItem vMedia,String LocationPath)
        {            
            //获取单独流
            FileDown objFile=new FileDown();
            objFile.Url = vMedia.Url;
            objFile.Path = LocationPath + "\\" + ToFileName(vMedia.Name) + ".swf";
            objFile.Key = vMedia.Key;
            objFile.DownloadComplete += new FlashItemDownloadCompleteHandler(objFile_DownloadComplete);
            objFile.DownloadError += new FlashItemDownloadCompleteHandler(objFile_DownloadError);
            // Recorded before the thread starts so the completion or error handler can find the
            // item by key. The download threads remove from this list, so it is locked.
            lock (mDownloadItems) mDownloadItems.Add(vMedia);
            Thread objThread = new Thread(new ThreadStart(objFile.StartDown));
            objThread.Start();                    
        }

        private static String ToFileName(String name)
        {
            // A null name passes through unchanged, and each invalid file-name character becomes
            // '_'; for example, "x/y?z" becomes "x_y_z".
            if (name == null) return name;
            foreach (Char c in Path.GetInvalidFileNameChars())
                name = name.Replace(c, '_');
            return name;
        }
        
        /// <summary>
        /// 从网页中获取Flash集合
        /// </summary>
        public void GetFlashItemsFromWeb()
        {
            try
            {
                // Splitting "a.swf^b.swf^" gives "a.swf", "b.swf" and an empty string. The empty
                // entry contains no "swf" and is dropped, leaving two items. The test is a
                // case-insensitive substring match, so any entry with "swf" anywhere in it is
                // kept.
                String[] all = mWebUrl.Split(new Char[] { '^' });
                FlashItemCollection myList = new FlashItemCollection();
                foreach (String ss in all)
                {
                    if (ss.ToLower().IndexOf("swf") != -1)
                        myList.Add(ss);
                }
                // A new collection replaces the old one instead of being filled in place, so views
                // keep the previous contents until FlashItemsChanged makes them rebuild.
                mFlashItems = myList;
                OnFlashItemsChanged();
            }
            catch (Exception ex)
            {
                // If an exception is thrown before the assignment, mFlashItems is left as it was
                // and the error text is shown in a message box.
                MessageBox.Show(ex.ToString());
            }
        }

        /// <summary>
        /// 从本地文件夹中获取Flash集合路径为“>”为从网页中获取，为“|”为从本级flash
        /// 为“<”为从Ie缓存中获取      
        /// </summary>
        /// <param name="LocalPath"></param>
        public void GetFlashItemsFromLocalCategory(String LocalPath)
        {
            // The three one-character markers are checked before the value is treated as a folder
            // path.
            if (LocalPath == ">")
            {
                GetFlashItemsFromWeb();
            }
            else if (LocalPath == "<")
            {
                GetFlashItemFromIeCache();
            }
            else if (LocalPath == "|")
            {
                // Points the list at the download queue itself instead of a copy. Downloads that
                // finish then disappear from the shown list, and the reference check in the
                // download handlers triggers a refresh.
                mFlashItems = mDownloadItems;
                OnFlashItemsChanged();
            }
            else
            {
                FlashItemCollection myList = new FlashItemCollection();                
                // Only the top level of the folder is searched; each item gets the full path plus
                // the file name without ".swf" as its name.
                String[] all = Directory.GetFiles(LocalPath, "*.swf");
                foreach (String singalFile in all)
                {
                    FlashItem myFlashItem = new FlashItem(singalFile, Path.GetFileNameWithoutExtension(singalFile));
                    myList.Add(myFlashItem);
                }
                mFlashItems = myList;
                OnFlashItemsChanged();
            }
        }

        /// <summary>
        /// 从IE缓存中获取swf 并将所有的FlashItem装入集合
        /// </summary>
        public void GetFlashItemFromIeCache()
        {
            //得到flash item
            IECacheCapture myCacheCapture = new IECacheCapture();
            IECacheItemCollection items = myCacheCapture.GetCacheFile();
            FlashItemCollection myFlashItems = new FlashItemCollection();
            foreach (IECacheItem item in items)
            {
                // Each item gets the local cached copy plus the file name taken from its source
                // URL as the name.
                FlashItem objFlashItem = new FlashItem(item.LocalFileName, Path.GetFileName(item.SourceUrlName));
                myFlashItems.Add(objFlashItem);
            }
            mFlashItems = myFlashItems;
            OnFlashItemsChanged();
        }

        public void DownLoadSelectedFlash(String LocationPath)
        {
            //循环下载选定
            System.Collections.ArrayList items;
            // Takes the same snapshot as DownLoadAllFlash, and only items whose IsSelected is true
            // are queued.
            lock (mDownloadItems) items = new System.Collections.ArrayList(mFlashItems);
            foreach (FlashItem objFlashItem in items)
            {                        
                if(objFlashItem.IsSelected)
                      DownSingleFlashItem(objFlashItem, LocationPath);                        
            }
        }

        public void GetFlashLinksByBaidu(String Value)
        {
            try
            {
                HTMLContentParserUnit objParser = new HTMLContentParserUnit();
                // After parsing, the item URLs are joined into mWebUrl with a '^' after each one;
                // for example, two items give "u1^u2^". GetFlashItemsFromWeb can later rebuild the
                // list from that string.
                mFlashItems = objParser.ParseFlashLinksByBaidu(Value);
                mWebUrl = "";
                foreach (FlashItem items in mFlashItems)
                {
                    mWebUrl = mWebUrl + items.Url + "^";
                }
                mNextPageUrl = objParser.ParseNextPageUrlByBaidu(Value);
                OnFlashItemsChanged();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }
           
        }

        public void GetADItems()
        {
            // The fetch runs off the calling thread and this method returns at once; ADItems and
            // SyncADData change only after the fetch finishes.
            Thread objThread = new Thread(new ThreadStart(mGetADItems));
            objThread.Start();
            
        }
        private void mGetADItems()
        {
            HTMLContentParserUnit objParser = new HTMLContentParserUnit();
            FlashItemCollection myFlashItems = objParser.ParseVikaLinks(@"http://www.ads.example/torrent_list.php");
            mobjADItems = myFlashItems;
            if (myFlashItems.Count != 0) isSyncADData = true;
        }

        public String WebUrl
        {
            get
            {
                return mWebUrl;
            }
            set
            {
                mWebUrl = value;
            }
        }

        public String NextPageUrl
        {
            get
            {
                return mNextPageUrl;
            }
            set
            {
                mNextPageUrl = value;
            }
        }

        /// <summary>
        /// 改变用户选定
        /// </summary>
        /// <param name="ItemKey"></param>
        /// <param name="Checked"></param>
        public void ChangeFlashItemCheckState(String ItemKey, Boolean Checked)
        {
            // Looks the key up in the current list only, not in the download queue.
            FlashItem objFlashItem = mFlashItems.FindItem(ItemKey);
            objFlashItem.IsSelected = Checked;
        }

        /// <summary>
        /// 全部改变用户选定
        /// </summary>
        /// <param name="Checked"></param>
        public void ChangeFlashItemsState(Boolean Checked)
        {
            // Locks on the download queue because mFlashItems may be that same instance while
            // downloads remove items from it.
            lock (mDownloadItems)
                foreach (FlashItem objFlashItem in FlashItems)
                    objFlashItem.IsSelected = Checked;            
        }

        private void objFile_DownloadComplete(object sender, FlashItemDownloadCompleteArguments e)
        {
            FlashItem objFlashItem;
            // Lookup and removal share one lock with DownSingleFlashItem and the error handler,
            // since several downloads can finish at the same time.
            lock (mDownloadItems)
            {
                objFlashItem = mDownloadItems.FindItem(e.FlashItemKey);
                mDownloadItems.Remove(objFlashItem);
            }
            // This is a reference comparison that is true only while the "|" source is shown, so
            // the view rebuilds without the finished item.
            if (mDownloadItems == mFlashItems)
                OnFlashItemsChanged(); //下载列表中而且现在正好reflash是下载列表则此刻刷新
            // The event receives the item even though it has already left the queue.
            OnDownloadComplete(new FlashItemFocusChangedEventArguments(objFlashItem));
        }


        private void objFile_DownloadError(object sender, FlashItemDownloadCompleteArguments e)
        {
            FlashItem objFlashItem;
            lock (mDownloadItems)
            {
                objFlashItem = mDownloadItems.FindItem(e.FlashItemKey);
                mDownloadItems.Remove(objFlashItem);
            }
            // A failed item also leaves the queue, and the list refreshes only when the queue is
            // the list being shown.
            if (mDownloadItems == mFlashItems)
                OnFlashItemsChanged(); 
            OnDownloadError(new FlashItemFocusChangedEventArguments(objFlashItem));
        }

        #endregion
    }



}
