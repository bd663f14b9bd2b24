/*
 * Starts the installed FlashMagic.exe or new.txt from the folder held in the program's HKLM setup
 * key. Sets or deletes a Compatibility Flags entry under the Internet Explorer ActiveX
 * Compatibility key for one control ID.
 */
using System;
using System.Windows.Forms;
using System.Diagnostics;
using Microsoft.Win32;
using Lorlerix.FlashMagic;
using Lorlerix.FlashMagic.Definition;

namespace Lorlerix.FlashMagic.FlashDown
{
	public class IEExecuter
	{
		public IEExecuter()
		{
		}
		public void CatchFlashItems(string URL)
		{
			try
			{
				// The path is joined without a separator, so the registry value must end in one:
				// C:\Tools\ gives C:\Tools\FlashMagic.exe. Any failure, including a missing key,
				// is shown in a message box.
				System.Diagnostics.Process.Start(this.GetSetUpPath()+"FlashMagic.exe",URL);
			}
			catch(Exception Err)
			{
				MessageBox.Show(Err.Message);
			}
		}
		public string GetSetUpPath()
		{
			// Reads the key's unnamed default value. If the key is missing, OpenSubKey returns
			// null and the next line throws NullReferenceException.
			using (RegistryKey rkSetup = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\PelvaLia\FlashMagic" ))
			return rkSetup.GetValue("").ToString();
		}
		public void ShowNewText()
		{
			// Unlike CatchFlashItems, a failure here propagates to the caller.
			System.Diagnostics.Process.Start(this.GetSetUpPath()+"new.txt");
		}
		
		public static void DisableFlash() 
		{
			RegistryKey activeXCompatibility = Registry.LocalMachine.CreateSubKey(@"SOFTWARE\Microsoft\Internet Explorer\ActiveX Compatibility");
			RegistryKey flash = activeXCompatibility.CreateSubKey(@"{D27CDB6E-AE6D-11CF-96B8-444553540000}");
			int value = 0x0400;
			// Both this method and EnableFlash need write access to HKLM.
			flash.SetValue("Compatibility Flags", value);
			flash.Close();
			activeXCompatibility.Close();
		}

		public static void EnableFlash() 
		{
			// Throws if the subkey does not exist, for example when DisableFlash was never run.
			Registry.LocalMachine.DeleteSubKey(@"SOFTWARE\Microsoft\Internet Explorer\ActiveX Compatibility\{D27CDB6E-AE6D-11CF-96B8-444553540000}");
		}
	}
}
