/*
 * Reads the volume label of a drive root through the Win32 GetVolumeInformation call and returns
 * it as a string, while the serial number and file system name it also receives are kept only in
 * locals and discarded.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;

namespace Lorlerix.Common.Unit
{
    public class Kernel32Unit
    {
        [DllImport("kernel32.dll",CharSet=CharSet.Auto)]
       // 用于设置 Unicode 或自动调整自定义数据, 并在 Microsoft 
       //  视窗 NT 中设置错误函数 GetLastError 返回值
        private static extern  int GetVolumeInformation(string lpRootPathName,
        StringBuilder lpVolumeNameBuffer,int nVolumeNameSize,
        ref int lpVolumeSerialNumber,int lpMaximumComponentLength,
        int lpFileSystemFlags,StringBuilder lpFileSystemNameBuffer,
        int nFileSystemNameSize);

        public static string GetVolumeInformation(string RootPathName)
        {
            int VolSerialNumber=0;
            StringBuilder VolLabelBuff=new StringBuilder(255);
            StringBuilder VolFileSysNameBuff=new StringBuilder(255);
            // Each StringBuilder was created with a capacity of 255, and that same 255 is passed
            // as its size. The native return value is ignored, so the result is whatever the label
            // buffer holds after the call, and that is empty if nothing was written into it.
            GetVolumeInformation(RootPathName,VolLabelBuff,255,
                ref VolSerialNumber,0,0,VolFileSysNameBuff,255);
            return VolLabelBuff.ToString();
        }
	}
}
