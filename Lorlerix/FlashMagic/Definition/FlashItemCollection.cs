/*
 * Keeps FlashItem objects in a CollectionBase list and writes each item's position into its Index
 * on Add, so that Next and Before can step through the list by key. Items are found by Key with a
 * linear scan. FindItem refreshes the stored Index, because removals shift positions. Next and
 * Before wrap around at both ends.
 */
using System;
using System.Collections;
using System.IO;
namespace Lorlerix.FlashMagic.Definition
{
	/// <summary>
	/// Summary description for FlashItemCollection.
	/// </summary>
	public class FlashItemCollection :CollectionBase 
	{
		public FlashItemCollection()
		{}
		public FlashItem this[int index]
		{
			get
			{
				return (FlashItem) List[index];
			}
			set
			{
				List[index] = value;
			}
		}
        /// <summary>
        /// 把MEDIA创建的视屏信息记录到 COLLECTION 中。
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public string Add(FlashItem value)
        {   
            // List.Add returns the new position, which becomes the item's Index; the caller gets
            // back the item's GUID key.
            value.Index = List.Add(value);
            return value.Key ;
        }
        /// <summary>
        /// 把WEB的FLASH链接信息 加入列表
        /// 主程序中用到它
        /// </summary>
        /// <param name="WebUrl"></param>
        /// <returns></returns>
        public string Add(string WebUrl)
        {
            FlashItem resultMedia = MakeFlashItem( WebUrl );
            resultMedia.Index = List.Add(resultMedia); 
            return resultMedia.Key;
        }
        private FlashItem MakeFlashItem(string FlashURL )
        {
            FlashItem mMedia = new FlashItem();
            // The query string is cut off first, so a/b/movie.swf?x=1 gives the Url a/b/movie.swf
            // and the Name movie.
            if(FlashURL.IndexOf("?")!=-1)FlashURL=FlashURL.Substring(0,FlashURL.IndexOf("?"));
            mMedia.Url  = FlashURL;
            mMedia.Name = Path.GetFileNameWithoutExtension(FlashURL);
            return mMedia;
        }
		/// <summary>
		/// 判段是否存在
		/// </summary>
		/// <param name="SourceMedia"></param>
		/// <returns></returns>
		public bool Contain(FlashItem SourceMedia)
		{
			// Compares by Key, not by reference, so a clone of a listed item also counts as
			// present.
			foreach (FlashItem m in this)
			{
				if(m.Key == SourceMedia.Key)
				{
					return true;//找到了此项
				}
			}
			return false;
		}
        /// <summary>
        /// 通过Key 找到对应的记录
        /// </summary>
        /// <param name="Key"></param>
        /// <returns></returns>
        public FlashItem FindItem(string Key)
		{
			foreach (FlashItem m in this)
			{
				if(m.Key == Key)
				{
					//重用 这个记录改变INDEX 为 调用这个方法做准备
					m.Index	= List.IndexOf(m);
					return m;//找到了此项
				}
			}
			return null;
		}
        /// <summary>
        /// 移除方法
        /// </summary>
        /// <param name="item"></param>
        public void Remove(FlashItem item)
        {
            // Removal shifts later items, but their stored Index is only corrected when FindItem
            // next returns them.
            if(item!=null)List.Remove(item);
        }
        public FlashItem Next(string Key)
        {
            FlashItem itm;
            itm = FindItem(Key);
            // Key must belong to a listed item. From the last item, Next wraps to index 0.
            if(itm.Index == Count-1) 
            {
                return this[0];
            }
            else return this[itm.Index+1];
        }
        public FlashItem Before(string Key)
        {
            FlashItem itm;
            itm = FindItem(Key);
            // From the first item, Before wraps to the last.
            if( itm.Index ==0) return this[Count-1];
            else return this[itm.Index-1];
        }
    }
}
