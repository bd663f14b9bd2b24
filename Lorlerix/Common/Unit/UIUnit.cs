using System.Windows.Forms;
namespace Lorlerix.Common.Unit
{
	/// <summary>
	/// UIUnit 的摘要说明。
	/// </summary>
	public class UIUnit
	{
		public UIUnit()
		{	
		}
		/// <summary>
		/// 把控件放置在它的父窗口中央
		/// </summary>
		/// <param name="Ctrl"></param>
		/// <param name="Container"></param>
		public static void CenterToParent(Control Ctrl,Control Container)
		{
			// Coordinates are relative to Container, so it should be Ctrl's parent; a larger
			// control gets negative offsets.
			Ctrl.Left = ( Container.Width - Ctrl.Width )/2;
			Ctrl.Top = ( Container.Height - Ctrl.Height )/2;
		}
	}
}
