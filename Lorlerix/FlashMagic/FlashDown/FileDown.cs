using System;
using Lorlerix.FlashMagic.Definition;
using System.Net;
using System.IO;
namespace Lorlerix.FlashMagic.FlashDown
{
	/// <summary>
	/// FileDown 的摘要说明。
	/// </summary>
	public class FileDown
	{
		string m_Path;
		string m_Url;
		string mKey;
		public FileDown()
		{ 
		    
		}
		public string Path
		{
			get{ return m_Path;}
			set{ m_Path = value;}
		}

		public string Key
		{
			get{ return mKey; }
			set{ mKey = value; }
		}

		public string Url
		{
			get{ return m_Url; }
			set{ m_Url = value;}
		}
		public event   FlashItemDownloadCompleteHandler DownloadComplete;
		public event   FlashItemDownloadCompleteHandler DownloadError;
		protected void OnFlashItemDownloadError(FlashItemDownloadCompleteArguments e)
		{
			// Invokes the delegates.
			if(DownloadError != null) 
				DownloadError(this, e);
		}
		protected void OnDownloadComplete(FlashItemDownloadCompleteArguments e)
		{
			// Invokes the delegates.
			if(DownloadComplete != null) 
				DownloadComplete(this, e);
		}
		public  void StartDown()
		{
            try
            {
                if(Url.ToLower().IndexOf("http://")==-1 && Url.ToLower().IndexOf("https://")==-1)
                {
                    // File.Copy does not overwrite, so an existing file at Path ends in
                    // DownloadError.
                    File.Copy(Url,Path);
                }
                else
                {
                    WebClient wc=new WebClient();
                    wc.DownloadFile(m_Url,m_Path);
                }
                // Raised only after the copy or download has returned. An exception thrown by a
                // handler here is also caught and reported as DownloadError.
                OnDownloadComplete(new FlashItemDownloadCompleteArguments(mKey));
            }
            catch
            {
                OnFlashItemDownloadError(new FlashItemDownloadCompleteArguments(mKey));
            }
        }
    }
}
