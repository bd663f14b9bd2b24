/*
 * Reads the Internet Explorer URL cache through WinInet. GetCacheFile enumerates the cache entries
 * and collects those whose local file has an .swf extension, while GetURLCacheFileName returns the
 * local path cached for one URL. Both first call FindFirstUrlCacheEntry with a null buffer and a
 * size of zero to learn a buffer size, allocate unmanaged memory of that size and decode
 * INTERNET_CACHE_ENTRY_INFO from it. The string pointers inside that structure point into the same
 * buffer, so strings are read before the buffer is freed. When a call reports a larger required
 * size, the buffer is grown with ReAllocHGlobal, and it is released with FreeHGlobal before
 * returning. FILETIMEtoDateTime turns cache timestamps into dotted strings through
 * FileTimeToSystemTime.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Lorlerix.FlashMagic.Definition;
namespace Lorlerix.FlashMagic.IECache
{
    public class IECacheCapture
    {
    #region Declare
    /// <summary>
    /// Fields follow the native structure's order under sequential layout, because PtrToStructure
    /// maps them by position.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
        private struct INTERNET_CACHE_ENTRY_INFO
        {
            public Int32 dwStructSize;
            /// <summary>
            /// These pointer fields address strings stored inside the same unmanaged buffer the
            /// structure was read from.
            /// </summary>
            public IntPtr lpszSourceUrlName;
            public IntPtr lpszLocalFileName;
            public Int32 CacheEntryType;
            public Int32 dwUseCount;
            public Int32 dwHitRate;
            /// <summary>
            /// The size is split into two 32-bit halves. The full size is high times 2^32 plus low,
            /// so high 1 and low 0 means 4294967296 bytes.
            /// </summary>
            public Int32 dwSizeLow;
            public Int32 dwSizeHigh;
            public System.Runtime.InteropServices.FILETIME LastModifiedTime;
            public System.Runtime.InteropServices.FILETIME ExpireTime;
            public System.Runtime.InteropServices.FILETIME LastAccessTime;
            public System.Runtime.InteropServices.FILETIME LastSyncTime;
            public IntPtr lpHeaderInfo;
            public Int32 dwHeaderInfoSize;
            public IntPtr lpszFileExtension;
            public Int32 dwExemptDelta;
        };
        /// <summary>
        /// Eight 16-bit fields in native order, which FileTimeToSystemTime fills.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
        private struct SYSTEMTIME
        {
            public short wYear;
            public short wMonth;
            public short wDayOfWeek;
            public short wDay;
            public short wHour;
            public short wMinute;
            public short wSecond;
            public short wMilliseconds;
        }//end STRUCT

        [DllImport("kernel32.dll", CharSet = CharSet.Auto, SetLastError = true)]
        private static extern int FileTimeToSystemTime(IntPtr lpFileTime, IntPtr lpSystemTime);

        public IECacheCapture()
        { }
        #region Dllimport
        //启动读取系统缓存

        [DllImport("wininet", SetLastError = true, CharSet = CharSet.Auto,
         CallingConvention = CallingConvention.StdCall)]
        private static extern IntPtr FindFirstUrlCacheGroup(int dwFlags,
        int dwFilter, IntPtr lpSearchCondition, int dwSearchCondition, ref long lpGroupId, IntPtr lpReserved);

        //获取下一个缓存系统

        [DllImport("wininet", SetLastError = true, CharSet = CharSet.Auto,
         CallingConvention = CallingConvention.StdCall)]
        private static extern bool FindNextUrlCacheGroup(IntPtr hFind,
         ref long lpGroupId, IntPtr lpReserved);

        //删除缓存组
        [DllImport("wininet", SetLastError = true, CharSet = CharSet.Auto, CallingConvention = CallingConvention.StdCall)]
        private static extern bool DeleteUrlCacheGroup(long GroupId, int dwFlags, IntPtr lpReserved);

        //开始列举系统缓存
        [DllImport("wininet.dll", CharSet = CharSet.Auto, SetLastError = true)]
        // 用于设置 Unicode 或自动调整自定义数据, 并在 Microsoft 视窗 
        // NT 中设置错误函数 GetLastError 返回值
        private static extern IntPtr FindFirstUrlCacheEntry(
        [MarshalAs(UnmanagedType.LPTStr)] string UrlSearchPattern,
        IntPtr lpFirstCacheEntryInfo, ref int lpdwFirstCacheEntryInfoBufferSize);

        //查找下一个缓存条目
        [DllImport("wininet.dll", CharSet = CharSet.Auto, SetLastError = true)]
        // 用于设置 Unicode 或自动调整自定义数据, 并在 Microsoft 
        // 视窗 NT 中设置错误函数 GetLastError 返回值
        private static extern bool FindNextUrlCacheEntry(IntPtr hEnumHandle,
        IntPtr lpNextCacheEntryInfo,
        ref int lpdwNextCacheEntryInfoBufferSize);

        //取得缓存条目信息
        [DllImport("wininet.dll", CharSet = CharSet.Auto, SetLastError = true)]
        // 用于设置 Unicode 或自动调整自定义数据, 并在 Microsoft 
        // 视窗 NT 中设置错误函数 GetLastError 返回值
        private static extern bool GetUrlCacheEntryInfo(
        [MarshalAs(UnmanagedType.LPTStr)] string lpszUrlName,
        IntPtr lpCacheEntryInfo, ref int lpdwCacheEntryInfoBufferSize);

        //结束列举缓存
        [DllImport("wininet.dll")]
        private static extern bool FindCloseUrlCache(IntPtr hEnumHandle);

        //删除缓存
        [DllImport("wininet", EntryPoint = "DeleteUrlCacheEntryA", SetLastError = true, CharSet = CharSet.Auto,
        CallingConvention = CallingConvention.StdCall)]
        // 用于设置 Unicode 或自动调整自定义数据, 并在 Microsoft 
        // 视窗 NT 中设置错误函数 GetLastError 返回值
        private static extern bool DeleteUrlCacheEntry(IntPtr lpszUrlName);
        #endregion
        #endregion
        #region Const

        /// <summary>
        /// This Win32 error code, read through GetLastWin32Error, marks both an empty cache and the
        /// end of the enumeration.
        /// </summary>
        private const int ERROR_NO_MORE_ITEMS = 259;
        private const int CACHEGROUP_ATTRIBUTE_BASIC = 0x00000001;
        private const int CACHEGROUP_ATTRIBUTE_FLAG = 0x00000002;
        private const uint CACHEGROUP_ATTRIBUTE_GET_ALL = 0xFFFFFFFF;
        private const int CACHEGROUP_ATTRIBUTE_GROUPNAME = 0x00000010;
        private const int CACHEGROUP_ATTRIBUTE_QUOTA = 0x00000008;
        private const int CACHEGROUP_ATTRIBUTE_STORAGE = 0x00000020;
        private const int CACHEGROUP_ATTRIBUTE_TYPE = 0x00000004;
        private const int CACHEGROUP_FLAG_FLUSHURL_ONDELETE = 0x00000002;
        private const int CACHEGROUP_FLAG_GIDONLY = 0x00000004;
        private const int CACHEGROUP_FLAG_NONPURGEABLE = 0x00000001;
        private const int CACHEGROUP_READWRITE_MASK = 0x0000003c;
        private const int CACHEGROUP_SEARCH_ALL = 0x0;
        private const int CACHEGROUP_SEARCH_BYURL = 0x1;
        private const int CACHEGROUP_TYPE_INVALID = 0x00000001;
        private const int GROUP_OWNER_STORAGE_SIZE = 4;
        private const int GROUPNAME_MAX_LENGTH = 120;

        #endregion
        #region 转换文件的周期

    /// <summary>
    /// 转换文件周期
    /// </summary>
    /// <param name="time"></param>
    /// <returns></returns>
    private string FILETIMEtoDateTime(System.Runtime.InteropServices.FILETIME time)
    {
        //实例化链接  
        IntPtr ft = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(System.Runtime.InteropServices.FILETIME)));
        IntPtr systime = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(SYSTEMTIME)));
        Marshal.StructureToPtr(time, ft, true);
        FileTimeToSystemTime(ft, systime);
        SYSTEMTIME st = (SYSTEMTIME)Marshal.PtrToStructure(systime, typeof(SYSTEMTIME));
        Marshal.FreeHGlobal(ft);
        Marshal.FreeHGlobal(systime);
        // Each field is written without zero padding, so a minute value of 5 appears as "5" rather
        // than "05".
        return st.wYear.ToString() + "." + st.wMonth.ToString() + "." + st.wDay.ToString() + "." + st.wHour.ToString() + "." + st.wMinute.ToString() + "." + st.wSecond.ToString();
    }//end FILETIMEtoDateTime
        #endregion

    /// <summary>
    /// 缓存中的文件名
    /// </summary>
    /// <param name="URL"></param>
    /// <returns></returns>
    public string GetURLCacheFileName(string URL)
    {
        // An empty string is returned when the cache is empty, when the URL has no entry, or when
        // decoding fails before any assignment.
        string FileName = "";
        // A size of zero with a null buffer makes the first call fail and report the size needed
        // for the first cache entry.
        int CacheEntryInfoBufferSize = 0;

        // 开始枚举系统中的缓存条目
        FindFirstUrlCacheEntry(null, System.IntPtr.Zero, ref
        CacheEntryInfoBufferSize);

        // 获取到一个实体列表, 当调用错误代码为 "No more data", 枚举完毕
        if (Marshal.GetLastWin32Error() == ERROR_NO_MORE_ITEMS)
        {
            //此处退出-已没有更多的数据找到
            return FileName;
        }
        // 分配指针空间
        int buffsize = CacheEntryInfoBufferSize;

        // The buffer is sized from the first enumerated entry; when the requested URL's entry
        // needs more, the failed call gives that size and the buffer is grown for a second call.
        IntPtr buffer = Marshal.AllocHGlobal(buffsize);

        if (!GetUrlCacheEntryInfo(URL,buffer, ref CacheEntryInfoBufferSize))
        {
            // On failure, GetUrlCacheEntryInfo writes the size it needs. For example, with
            // buffsize 600 and a needed size of 900, the buffer grows to 900 and the call is
            // retried. If the reported size is 600 or less, the failure came from something else,
            // and the method returns the empty string.
            if (CacheEntryInfoBufferSize > buffsize)
                buffer = Marshal.ReAllocHGlobal(buffer, (IntPtr)CacheEntryInfoBufferSize);
            if (CacheEntryInfoBufferSize <= buffsize || !GetUrlCacheEntryInfo(URL, buffer, ref CacheEntryInfoBufferSize))
            {
                // The URL is not in the cache.
                Marshal.FreeHGlobal(buffer);
                return FileName;
            }
        }
        //  lpCacheEntryInfo:缓存条目的相关信息     lpdwCacheEntryInfoBufferSize:缓存条目信息的长度
        //从指针还原指定类型的结构体
        try
        {
            // Here the strings are read, and the buffer is freed only after this block.
            INTERNET_CACHE_ENTRY_INFO entry = (INTERNET_CACHE_ENTRY_INFO)Marshal.PtrToStructure(buffer,typeof(INTERNET_CACHE_ENTRY_INFO));
            
            // Each decoding of the plain string is tried in turn, and the first result containing
            // "Temporary Internet Files" is kept; if none matches, the Unicode read at the end is
            // returned.
            FileName =Marshal.PtrToStringAuto(entry.lpszLocalFileName);
            if(FileName.IndexOf("Temporary Internet Files")==-1)      
                FileName =Marshal.PtrToStringAnsi(entry.lpszLocalFileName);
            if(FileName.IndexOf("Temporary Internet Files")==-1)
                FileName =    Marshal.PtrToStringUni(entry.lpszLocalFileName);
        }
        catch (Exception er)
        {
            // The exception is printed to the console, and FileName keeps whatever had been
            // assigned to it before the exception.
            System.Console.WriteLine(er.Message + er.StackTrace);
        }
        Marshal.FreeHGlobal(buffer);
        return FileName;
    }

    /// <summary>
    /// 获取缓存SWF的集合
    /// </summary>
    public IECacheItemCollection GetCacheFile()
    {
        int CacheEntryInfoBufferSize = 0;
        int BufferSize;
        IntPtr buffer;
        IntPtr cacheHandle;
        // The collection is returned empty when the cache has no entries.
        IECacheItemCollection IECollection = new IECacheItemCollection();
        // 开始枚举系统中的缓存条目
        FindFirstUrlCacheEntry(null, System.IntPtr.Zero, ref
        CacheEntryInfoBufferSize);
        // 获取到一个实体列表, 当调用错误代码为 "No more data", 枚举完毕
        if (Marshal.GetLastWin32Error() == ERROR_NO_MORE_ITEMS)
            return IECollection;

        // 分配指针空间
        BufferSize = CacheEntryInfoBufferSize;
        // Sized for the first entry. The next FindFirstUrlCacheEntry call fills the buffer with
        // that entry and returns the handle that FindNextUrlCacheEntry uses and FindCloseUrlCache
        // closes.
        buffer = Marshal.AllocHGlobal(BufferSize);
        // 开始列举系统缓存
        cacheHandle = FindFirstUrlCacheEntry(null, buffer, ref
        CacheEntryInfoBufferSize);

        // Each pass decodes the entry currently in the buffer, then fetches the next one into the
        // same buffer. The loop ends only when FindNextUrlCacheEntry fails with
        // ERROR_NO_MORE_ITEMS.
        for (; ; )
        {
            INTERNET_CACHE_ENTRY_INFO entry = (INTERNET_CACHE_ENTRY_INFO)Marshal.PtrToStructure(buffer, typeof(INTERNET_CACHE_ENTRY_INFO));
            string LastModifiedTime = this.FILETIMEtoDateTime(entry.LastModifiedTime);
            string ExpireTime = this.FILETIMEtoDateTime(entry.ExpireTime);
            string LastAccessTime = this.FILETIMEtoDateTime(entry.LastAccessTime);
            string LastSyncTime = this.FILETIMEtoDateTime(entry.LastSyncTime);

            // An exception for one entry is swallowed and that entry is skipped. For example, a
            // null local path makes GetExtension return null, and ToLower then throws.
            try
            {
                // ToLower makes the match ignore case, so ".SWF" is also collected.
                if (Path.GetExtension(Marshal.PtrToStringAuto(entry.lpszLocalFileName)).ToLower() == ".swf")
                {
                    IECacheItem item = new IECacheItem();
                    item.SourceUrlName = Marshal.PtrToStringAuto(entry.lpszSourceUrlName);

                    // Cuts the query string, so "a.swf?v=2" becomes "a.swf".
                    if (item.SourceUrlName.IndexOf("?") != -1)
                        item.SourceUrlName = item.SourceUrlName.Substring(0, item.SourceUrlName.IndexOf("?"));

                    item.LocalFileName = Marshal.PtrToStringAuto(entry.lpszLocalFileName);//取得当前流在Internet临时文件目录中的路径+TMP的临时名
                    item.HeaderInfo = Marshal.PtrToStringAuto(entry.lpHeaderInfo);
                    item.FileExtension = Marshal.PtrToStringAuto(entry.lpszFileExtension);
                    IECollection.Add(item);
                }
            }
            catch { }

            // 枚举下一个

            CacheEntryInfoBufferSize = BufferSize;
            // The size is reset to the buffer's capacity before each call, because the previous
            // call overwrote it.
            bool bResult = FindNextUrlCacheEntry(cacheHandle, buffer, ref CacheEntryInfoBufferSize);

            if (!bResult && Marshal.GetLastWin32Error() == ERROR_NO_MORE_ITEMS)
            {

                break;
            }
            else if (!bResult && (CacheEntryInfoBufferSize > BufferSize))
            {
                // For example, with a 1000-byte buffer and a next entry that needs 1500, the call
                // fails and reports 1500. The buffer is grown to 1500 and the call is repeated, so
                // the next pass decodes that entry. The retry's return value is ignored.
                BufferSize = CacheEntryInfoBufferSize;
                buffer = Marshal.ReAllocHGlobal(buffer, (IntPtr)BufferSize);
                FindNextUrlCacheEntry(cacheHandle, buffer, ref CacheEntryInfoBufferSize);
            }
        }
        // The enumeration handle is closed before the buffer is freed.
        FindCloseUrlCache(cacheHandle);
        // 释放缓存
        Marshal.FreeHGlobal(buffer);
        return IECollection;
    }//end Function GetCacheFile
    }// end Class
}
