using System;

namespace Lorlerix.Common.WindowsControl
{
   /// <summary>
   /// 选定路径更改时发生的动作
   /// </summary>
   /// <param name="sender"></param>
   /// <param name="e"></param>
   internal delegate void PathChangedEventHandler(Object sender, SelectedPathChangedEventArgs e);
}
