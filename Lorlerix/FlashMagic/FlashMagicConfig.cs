/*
 * Settings object that holds the Flash player background colour as a six-digit hex string.
 */
namespace Lorlerix.FlashMagic
{
	/// <summary>
	/// 程序配置信息,由XmlSerialHelper读写config.xml
	/// </summary>
	public class FlashMagicConfig
	{
		/// <summary>
		/// Black, used until a saved setting replaces it.
		/// </summary>
		private string m_FlashPlayerBGColor = "000000";

		public FlashMagicConfig()
		{
		}

		/// <summary>
		/// Flash播放器的背景色
		/// </summary>
		public string FlashPlayerBGColor
		{
			get{ return m_FlashPlayerBGColor;}
			set{ m_FlashPlayerBGColor = value;}
		}
	}
}
