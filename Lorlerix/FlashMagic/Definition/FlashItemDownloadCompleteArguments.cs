/*
 * Event data carrying only the key of the FlashItem a download concerns; FileDown raises both its
 * completion and error events with it.
 */
using System;

namespace Lorlerix.FlashMagic.Definition
{
	/// <summary>
	/// Summary description for FlashItemDownloadCompleteArguments.
	/// </summary>
	/// 
	public sealed class FlashItemDownloadCompleteArguments :System.EventArgs
	{
        private string mFlashItemKey;
        public string FlashItemKey
        {
            get {return mFlashItemKey;}
        }

        public FlashItemDownloadCompleteArguments(string tFlashItemKey)
        {
            mFlashItemKey = tFlashItemKey;
        }
    }
}
