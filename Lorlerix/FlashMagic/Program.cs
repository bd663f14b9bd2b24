/*
 * Starts the main window. A first command-line argument is passed to it as the page to collect
 * movies from; without one it gets null.
 */
using System;
using System.Windows.Forms;

namespace Lorlerix.FlashMagic
{
	/// <summary>
	/// 程序入口
	/// </summary>
	public class Program
	{
		/// <summary>
		/// 带网页地址参数启动时(IEExecuter.CatchFlashItems)抓取该网页中的Flash
		/// </summary>
		[STAThread]
		static void Main(string[] args)
		{
			Application.EnableVisualStyles();
			Application.Run(new frmMain(args.Length > 0 ? args[0] : null));
		}
	}
}
