/*
 * Plain data holder for one cached web item: its source URL, the local file it was stored under,
 * header text and file extension, each a settable string that starts as null.
 */
namespace Lorlerix.FlashMagic.Definition
{
	public class IECacheItem
	{
		private string m_SourceUrlName;
		private string m_LocalFileName;
		private string m_HeaderInfo;
		private string m_FileExtension;

		public IECacheItem()
		{
		}

		public string SourceUrlName
		{
			get{return m_SourceUrlName;}
			set{m_SourceUrlName=value;}
		}
		public string LocalFileName
		{
			get{return m_LocalFileName;}
			set{m_LocalFileName=value;}
		}
		public string HeaderInfo
		{
			get{return m_HeaderInfo;}
			set{m_HeaderInfo=value;}
		}
		public string FileExtension
		{
			get{return m_FileExtension;}
			set{m_FileExtension=value;}
		}
	}
}
