/*
 * Reads and writes a FlashMagicConfig as XML in a file, building one XmlSerializer for that type
 * on each call. DeSerial returns the result as object, so callers cast it back to
 * FlashMagicConfig.
 */
using System.Xml.Serialization;
using System.IO;
using System.Web;
using Lorlerix.FlashMagic;
using Lorlerix.FlashMagic.Definition;
using Lorlerix.FlashMagic.FlashDown;

namespace Lorlerix.FlashMagic.Common.Unit
{
	public class XmlSerialHelper
	{
		public XmlSerialHelper()
		{
		}


		/// <summary>
		/// Desc:用于生成反序列化对象
		/// </summary>
		public object DeSerial(string FileName)
		{
			// FileMode.Open throws if the file is missing; that happens before the try, so there
			// is no stream to close.
			FileStream fs=new FileStream(FileName,FileMode.Open);					
			try
			{
				XmlSerializer xs=new XmlSerializer(typeof(FlashMagicConfig));
				return xs.Deserialize(fs);
			}
			finally
			{
				fs.Close();
			}
		}

		/// <summary>
		/// Desc:序列化FlashMagicConfig 到文件
		/// </summary>
		public void Serial(string FileName,FlashMagicConfig o)
		{
			// FileMode.Create truncates an existing file, so if serialization throws, the file may
			// be left empty or partly written.
			FileStream fs=new FileStream(FileName,FileMode.Create);			
			try
			{
				XmlSerializer xs=new XmlSerializer(typeof(FlashMagicConfig));
				xs.Serialize(fs,o);
			}
			finally
			{
				fs.Close();
			}
		}
	}
}
