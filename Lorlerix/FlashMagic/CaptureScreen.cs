/*
 * Copies the pixels a control currently shows on screen into a new bitmap of the control's size,
 * which the caller owns.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Lorlerix.FlashMagic
{
	/// <summary>
	/// 抓取屏幕图像
	/// </summary>
	public class CaptureScreen
	{
		public CaptureScreen()
		{
		}

		/// <summary>
		/// 取得控件在屏幕上显示的图像
		/// </summary>
		public Image GetImageFreeScreen(Control Ctrl)
		{
			Bitmap image = new Bitmap(Ctrl.Width, Ctrl.Height);
			using (Graphics g = Graphics.FromImage(image))
			{
				// Reads the screen, not the control, so any window covering it is captured too.
				g.CopyFromScreen(Ctrl.PointToScreen(Point.Empty), Point.Empty, Ctrl.Size);
			}
			return image;
		}
	}
}
