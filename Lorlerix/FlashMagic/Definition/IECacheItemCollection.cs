/*
 * Typed list of IECacheItem built on CollectionBase. Add keeps duplicates, so callers use Contain
 * to test for an item by its source URL before adding.
 */
using System.Collections;

namespace Lorlerix.FlashMagic.Definition
{
	/// <summary>
	/// 用于序列化和反序列化，记录以前的项目。
	/// </summary>
	public class IECacheItemCollection:CollectionBase
	{
		public IECacheItemCollection()
		{
		}
		public IECacheItem this[int index]
		{
			get
			{
				return (IECacheItem)List[index];
			}
			set
			{
				List[index]=value;
			}
		}
		public int Add(IECacheItem value) 
		{  
			return(List.Add(value)); 
		}
		/// <summary>
		/// Compares only SourceUrlName, with case-sensitive ==. A null argument throws, and two
		/// items whose names are both null count as a match.
		/// </summary>
		public bool Contain(IECacheItem SourceMedia)
		{
			foreach(IECacheItem m in this)
			{
				if(m.SourceUrlName==SourceMedia.SourceUrlName)
				{
					return true;
				}
			}
			return false;
		}
	}
}
