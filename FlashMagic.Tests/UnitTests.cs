/*
 * Tests three helpers: bit and byte extraction in BinaryBitsUnit, link resolution in
 * HTMLContentParserUnit, and IEExecuter's registry work. IEExecuter reads the install path and
 * adds or removes a compatibility key for a browser control. The registry test writes under HKLM
 * and deletes its setup key in finally.
 */
using System.Collections;
using Lorlerix.Common.Unit;
using Lorlerix.FlashMagic.FlashDown;
using Microsoft.Win32;
using Xunit;

namespace FlashMagic.Tests
{
    public class UnitTests
    {
        [Fact]
        public void BitsAreReadAcrossAByteBoundaryAndBytesReversed()
        {
            BinaryBitsUnit unit = new BinaryBitsUnit();
            // positions 6..10: the last three bits of 00000101, then the first two of 11000000
            Assert.Equal(0x17, unit.GetNBit(new byte[] { 0x05, 0xC0 }, 6, 10));
            // With start 1 and 24 bits, the first three bytes come back reversed and the fourth
            // stays last.
            Assert.Equal(new byte[] { 3, 2, 1, 4 }, unit.GetRSubArray(new byte[] { 1, 2, 3, 4 }, 1, 24));
        }

        [Fact]
        public void LinksAreResolvedAgainstThePageWithoutTheirQuery()
        {
            string page = "<a href=\"/root.html\">r</a> <a href=\"../up.html\">u</a>\n<a href=\"plain.html?x=1\">p</a>\n<a href=\"http://other.example/abs.html?q=2\">a</a> <a href=\"https://safe.example/s.html\">s</a>\n";
            // Relative links resolve against the page's folder and root links against its host.
            // Every query is dropped, and absolute links keep their own scheme and host.
            ArrayList links = new HTMLContentParserUnit().ParseHTMLLinks(page, "http://www.site.example/dir/sub/page.html");
            Assert.Equal(new[] {
                "http://www.site.example/root.html",
                "http://www.site.example/dir/up.html",
                "http://www.site.example/dir/sub/plain.html",
                "http://other.example/abs.html",
                "https://safe.example/s.html" }, links.ToArray());
        }

        [Fact]
        public void InstallPathIsReadAndTheFlashControlSwitchedInTheRegistry()
        {
            const string setup = @"SOFTWARE\PelvaLia\FlashMagic";
            const string flash = @"SOFTWARE\Microsoft\Internet Explorer\ActiveX Compatibility\{D27CDB6E-AE6D-11CF-96B8-444553540000}";
            using (RegistryKey key = Registry.LocalMachine.CreateSubKey(setup))
                key.SetValue("", "/opt/flashmagic/");
            try
            {
                Assert.Equal("/opt/flashmagic/", new IEExecuter().GetSetUpPath());
                // DisableFlash writes the flags value under the control's key, and EnableFlash
                // removes that key, so OpenSubKey then returns null.
                IEExecuter.DisableFlash();
                using (RegistryKey key = Registry.LocalMachine.OpenSubKey(flash))
                    Assert.Equal(0x400, key.GetValue("Compatibility Flags"));
                IEExecuter.EnableFlash();
                Assert.Null(Registry.LocalMachine.OpenSubKey(flash));
            }
            finally
            {
                // With false, no exception is thrown if the key is already gone.
                Registry.LocalMachine.DeleteSubKeyTree(setup, false);
            }
        }
    }
}
