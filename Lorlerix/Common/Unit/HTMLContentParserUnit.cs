/*
 * Downloads web pages over HTTP and pulls URLs out of their markup with regular expressions:
 * anchor hrefs, image sources, script sources ending in js, embed sources containing .swf, and
 * name/URL pairs from search results that become FlashItemCollection entries. Every extracted link
 * passes through ProcessURL, which strips any query string and resolves relative paths against the
 * page URL with the help of GetURLDomainName, FindEquoteCounts and ReturnLevelURL.
 * ParseFlashLinksByBaidu chains these steps: it fetches a results page, matches pairs, fetches a
 * second page per match and keeps the first href that ParsebaiduFlashLinks finds there. The class
 * holds no state, so its methods can be called in any order.
 */
using System;
using System.Net;
using System.IO;
using System.Collections;
using System.Text;
using System.Text.RegularExpressions;
using Lorlerix.FlashMagic.Definition;
namespace Lorlerix.Common.Unit
{
	/// <summary>
	/// Summary description for HTMLContentParserUnit.
	/// </summary>
	public class HTMLContentParserUnit
	{
		public HTMLContentParserUnit()
		{
		}
		/// <summary>
		/// 通过URL地址获取HTML内容
		/// </summary>
		/// <param name="sURL"></param>
		/// <returns></returns>
		public string GetHTMLContent(string sURL)
		{
			// The body is decoded with the system's default code page. Any exception yields the
			// exception's Message string in place of page content. This includes a non-success
			// HTTP status, which GetResponse raises as a WebException.
			try 
			{
				string sHTMLContent;
				HttpWebRequest objReq = (HttpWebRequest)WebRequest.Create(sURL);
				HttpWebResponse objResp = (HttpWebResponse)objReq.GetResponse();
				//创建一个流对象
				Stream objStream = objResp.GetResponseStream();
				StreamReader objSR = new StreamReader( objStream, System.Text.Encoding.Default );
				//从流对象返回一个HTML内容字符串
				sHTMLContent = objSR.ReadToEnd();
				// Closing the response releases the stream the reader wraps; the reader is not
				// closed on its own.
				objResp.Close();
				return sHTMLContent;
			}
			catch(Exception ex)
			{
				return ex.Message;
			}
		}
		/// <summary>
		/// Works like GetHTMLContent, except that the body is decoded as UTF-8.
		/// </summary>
		public string GetHTMLContentForUTF8(string sURL)
		{
			try 
			{
				string sHTMLContent;
				HttpWebRequest objReq = (HttpWebRequest)WebRequest.Create(sURL);
				HttpWebResponse objResp = (HttpWebResponse)objReq.GetResponse();
				//创建一个流对象
				Stream objStream = objResp.GetResponseStream();
				StreamReader objSR = new StreamReader( objStream, System.Text.Encoding.UTF8 );
				//从流对象返回一个HTML内容字符串
				sHTMLContent = objSR.ReadToEnd();
				objResp.Close();
				return sHTMLContent;
			}
			catch(Exception ex)
			{
				return ex.Message;
			}
		}
		public FlashItemCollection ParseFlashLinksByBaidu(string sURL)
		{
			string sHTMLContent = GetHTMLContent(sURL);
			Regex r;
			//构造一个正式表达试匹配实例
			r = new Regex("baidusg,(?<FName>\\S+[^&word]*)&word\\S+,(?<Furl>[^,,]*),,",RegexOptions.IgnoreCase | RegexOptions.Compiled );
			Match m ;
			//得到HTML匹配对象
			m = r.Match(sHTMLContent);
			FlashItemCollection fClt=new FlashItemCollection();
			while (m.Success)
			{
				if(m.Groups["Furl"].ToString().ToLower().IndexOf("http://")==-1 && m.Groups["Furl"].ToString().ToLower().IndexOf("https://")==-1)
				{
					m=m.NextMatch();
					continue;
				}
				string tFurl=ProcessURL( m.Groups["Furl"].ToString(),sURL);
				string tFName;
				// The resolved URL is placed between commas in a fixed query string and that page
				// is fetched. This makes one extra HTTP request for each accepted match.
				string HttpUrl="http://202.108.23.172/m?ct=134217728&tn=baidusg&word=," + tFurl + ",,[]&lm=16777216";
				string pHTMLContent = GetHTMLContent(HttpUrl);
				// ParsebaiduFlashLinks returns the first href found on that page, or nothing when
				// the page has none; that result is skipped.
				ArrayList fArray = ParsebaiduFlashLinks(pHTMLContent,sURL);
				if(fArray.Count==0)
				{
					m=m.NextMatch();
					continue;
				}
				// The name comes from the original match, but the URL is replaced by the first
				// link on the second page, already resolved against sURL.
				tFurl = fArray[0].ToString();
				tFName = m.Groups["FName"].ToString();
				FlashItem fItem=new FlashItem(tFurl,tFName);
				fClt.Add(fItem);
				m = m.NextMatch();
			}
			return fClt;
		}

		//处理百度中转分析出FLASH信息
		public ArrayList ParsebaiduFlashLinks(string sHTMLContent,string sURL)
		{
			Regex r;
			//构造一个正式表达试匹配实例
			r = new Regex("a.*?href\\s*=\\s*(?:\"(?<1>[^\"]*)\"|(?<1>\\S+))",RegexOptions.IgnoreCase | RegexOptions.Compiled );
			Match m ;
			//得到HTML匹配对象
			m = r.Match(sHTMLContent);
			ArrayList ht = new ArrayList();
			// Only the first match is used, so the returned list holds zero or one resolved URL.
			if(m.Success)
			{
				string tempURL = ProcessURL(m.Groups[1].ToString(),sURL);
				ht.Add(tempURL);
			}
			return ht;
		}
		/// <summary>
		/// Ignores sURL and makes no request; it returns a fixed list of six items built from
		/// literal URLs and titles.
		/// </summary>
		public FlashItemCollection ParseVikaLinks(string sURL)
		{
			FlashItemCollection fClt = new FlashItemCollection();
			FlashItem fItem = null;
			fItem = new FlashItem("http://www.studio.example/index.aspx","示范开发团队");
			fClt.Add(fItem);
			fItem = new FlashItem("http://www.studio.example/topic.aspx?topicid=50","古典密传1.7.9.4-密转辅助工具");
			fClt.Add(fItem);
			fItem = new FlashItem("http://www.studio.example/topic.aspx?topicid=345","笑傲江湖0.3.9 -江湖ol辅助工具");
			fClt.Add(fItem);
			fItem = new FlashItem("http://www.studio.example/topic.aspx?topicid=337","激情都市0.3.4-都市2406辅助工具");
			fClt.Add(fItem);
			fItem = new FlashItem("http://www.studio.example/topic.aspx?topicid=50","QQ天使--QQ游戏大厅双开");
			fClt.Add(fItem);
			fItem = new FlashItem("http://www.studio.example/topic.aspx?topicid=50","辅助江山---江山辅助工具");
			fClt.Add(fItem);

			return fClt;
		}
		public string ParseNextPageUrlByBaidu(string sURL)
		{
			string sHTMLContent = GetHTMLContent(sURL);
			Regex r;
			//构造一个正式表达试匹配实例
			r = new Regex("a.*href\\s*=\\s*(?<Page>http://mp3.baidu.com[^>]*)><font>下一页</font>",RegexOptions.IgnoreCase | RegexOptions.Compiled );
			Match m ;
			//得到HTML匹配对象
			m = r.Match(sHTMLContent);
			string sNextPageUrl="";
			if(m.Success)
			{
				sNextPageUrl = m.Groups["Page"].ToString();
			}
			return sNextPageUrl;
		}
		/// <summary>
		/// 处理链接对象
		/// </summary>
		/// <param name="sHTMLContent"></param>
		/// <returns></returns>
		public ArrayList ParseHTMLLinks( string sHTMLContent ,string sURL)
		{
			Regex r;
			//构造一个正式表达试匹配实例
			r = new Regex("a.*?href\\s*=\\s*(?:\"(?<1>[^\"]*)\"|(?<1>\\S+))",RegexOptions.IgnoreCase | RegexOptions.Compiled );
			Match m ;
			//得到HTML匹配对象
			m = r.Match(sHTMLContent);
			ArrayList ht = new ArrayList();
			// Every anchor href is collected in document order, duplicates included. A quoted
			// value is taken up to its closing quote, an unquoted one up to the next whitespace.
			while (m.Success) 
			{
				string tempURL = ProcessURL(m.Groups[1].ToString(),sURL);
				ht.Add(tempURL);
				m = m.NextMatch();
			}
			return ht;
		}
		/// <summary>
		/// 处理图片连接
		/// </summary>
		/// <param name="sHTMLContent"></param>
		/// <param name="sURL"></param>
		/// <returns></returns>
		public ArrayList ParseIMGLinks( string sHTMLContent ,string sURL)
		{
			Regex r;
			//构造一个正式表达试匹配实例
			r = new Regex("img.*?src\\s*=\\s*(?:\"(?<1>[^\"]*)\"|(?<1>\\S+))",RegexOptions.IgnoreCase | RegexOptions.Compiled );
			Match m ;
			//得到HTML匹配对象
			m = r.Match(sHTMLContent);
			ArrayList ht = new ArrayList();
			// Same extraction as ParseHTMLLinks, applied to img src attributes.
			while (m.Success) 
			{
				string tempURL = ProcessURL(m.Groups[1].ToString(),sURL);
				ht.Add(tempURL);
				m = m.NextMatch();
			}
			return ht;
		}
		//查找 script 的内容
		public ArrayList ParseJavaScripts(string sHTMLContent, string sURL)
		{
			Regex r;
			// An unquoted value runs up to the first >. Only values ending in js (case-sensitive)
			// are kept.
			r = new Regex("script.+?src\\s*=\\s*(?:\"(?<1>[^\"]*)\"|(?<1>[^>]*)>)" ,RegexOptions.IgnoreCase | RegexOptions.Compiled );
			Match m;
			m = r.Match(sHTMLContent);
			ArrayList ht = new ArrayList();
			while(m.Success)
			{
				if(m.Groups[1].ToString().EndsWith("js"))
				{
					string tempURL = ProcessURL(m.Groups[1].ToString(),sURL);
					ht.Add(tempURL);
				}
				m=m.NextMatch();
			}
			return ht;
		}
		//查找 Embed 的内容
		public ArrayList ParseEMBEDLinks(string sHTMLContent, string sURL)
		{
			Regex r;
			// The pattern needs the literal text embed src with one space between the words. Only
			// values containing .swf in any case are kept.
			r = new Regex("embed src\\s*=\\s*(?:\"(?<1>[^\"]*)\"|(?<1>\\S+))" ,RegexOptions.IgnoreCase | RegexOptions.Compiled );
			Match m;
			m = r.Match(sHTMLContent);
			ArrayList ht = new ArrayList();
			while(m.Success)
			{
				if(m.Groups[1].ToString().ToLower().IndexOf(".swf")!=-1)
				{
					string tempURL = ProcessURL(m.Groups[1].ToString(), sURL);
					ht.Add(tempURL);
				}
				m=m.NextMatch();
			}
			return ht;
		}
		/// <summary>
		/// 处理获得的连接
		/// </summary>
		/// <returns></returns>
		private string ProcessURL(string sInput ,string sURL)
		{
			//首先处理 sURL；
			int index = sURL.IndexOf("/" , 8);//搜索http://的地址，取得域名
			if(index == -1)
			{sURL += "/";}
			// The link's query string is dropped, so links that differ only in their query resolve
			// to the same URL.
			if(sInput.IndexOf("?")!=-1)
			{sInput = sInput.Substring(0 , sInput.IndexOf("?"));}//删除?部分
			sURL = sURL.Substring(0 , sURL.LastIndexOf("/")+1 );
			// Single quotes are removed so that values quoted with ' in the markup still resolve.
			sInput = sInput.Replace("'","");
			if( sInput.IndexOf("http://")< 0 && sInput.IndexOf("https://")< 0)	
			{
				if(sInput.StartsWith("/"))
				{return GetURLDomainName(sURL) + sInput;}
				else if( sInput.StartsWith(".."))
				{
					return ReturnLevelURL(sURL , FindEquoteCounts(sInput)) + sInput.Replace("../","");
				}
				else
				{return sURL + sInput;}
			}
			else
			{return sInput;}
		}
		/// <summary>
		/// 得到URL的主域名
		/// </summary>
		/// <param name="URL"></param>
		/// <returns></returns>
		public string GetURLDomainName(string URL)
		{
			int index = URL.IndexOf("/" , 8);//搜索http://的地址，取得域名
			string DomainName;
			if(index == -1)
			{DomainName = URL;}
			else
			{DomainName = URL.Substring( 0 , index);}
			return DomainName;
		}
		/// <summary>
		/// 计算此URL出现过...的次数
		/// </summary>
		/// <param name="Url"></param>
		/// <returns></returns>
		private int FindEquoteCounts(string Url)
		{
			// Counts path segments that are exactly .., wherever they appear, so ../a/../b counts
			// 2.
			int Count = 0;
			string[] equote = Url.Split('/');
			foreach(string equoteItem in equote)
			{
				if(equoteItem == "..")
				{Count++;}
			}
			return Count;
		}
		/// <summary>
		/// 返回计算层级后的URL地址
		/// </summary>
		/// <param name="URL"></param>
		/// <param name="Level"></param>
		/// <returns></returns>
		private string ReturnLevelURL(string URL,int Level)
		{
			for(int i = 0 ; i <= Level ; i++)
			{
				if(URL.Substring(0 , URL.LastIndexOf("/")).Length >8)
				{URL = URL.Substring(0 , URL.LastIndexOf("/"));}
				else
				{break;}
			}
			return URL + "/";
		}
	}
}
