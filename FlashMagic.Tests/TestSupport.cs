/*
 * Shared helpers for the tests: fresh temporary folders, .swf movies built byte by byte, and
 * waiting while the WinForms message loop runs. WebStandIn starts a Python web server on a local
 * port and routes every WebRequest through it as the default proxy. Parallel test runs are turned
 * off for the assembly because the tests change process-wide state such as the default proxy,
 * environment variables and the registry.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace FlashMagic.Tests
{
    /// <summary>Temporary folders, .swf movies written by the tests, and waiting on the UI.</summary>
    static class TestSupport
    {
        public static string NewFolder(string name = "t")
        {
            // Each call puts name under a new folder named with eight hex digits of a GUID, so
            // calls with the same name get separate paths.
            string path = Path.Combine(Path.GetTempPath(), "fm-" + Guid.NewGuid().ToString("N").Substring(0, 8), name);
            Directory.CreateDirectory(path);
            return path;
        }

        /// <summary>A .swf with a 15-bit RECT of width x height pixels; CWS when compressed.</summary>
        public static byte[] Swf(int width, int height, int frames, int rate = 12, bool compressed = false, int version = 6, int rateFraction = 0)
        {
            // The RECT starts with a 5-bit field size, 15 giving 01111. Four 15-bit values in
            // twips (pixels times 20, so 550 becomes 11000) follow, for 65 bits in all.
            string bits = Convert.ToString(15, 2).PadLeft(5, '0');
            foreach (int v in new[] { 0, width * 20, 0, height * 20 })
                bits += Convert.ToString(v, 2).PadLeft(15, '0');
            // Pads to whole bytes: 65 bits become 72, so the RECT takes 9 bytes.
            bits = bits.PadRight((bits.Length + 7) / 8 * 8, '0');
            MemoryStream body = new MemoryStream();
            for (int i = 0; i < bits.Length; i += 8)
                body.WriteByte(Convert.ToByte(bits.Substring(i, 8), 2));
            // The rate comes as fraction byte then whole byte, the frame count is little-endian,
            // and four fixed bytes follow.
            body.Write(new byte[] { (byte)rateFraction, (byte)rate, (byte)frames, (byte)(frames >> 8), 0x40, 0, 0, 0 }, 0, 8);
            byte[] plain = body.ToArray();
            MemoryStream swf = new MemoryStream();
            swf.Write(System.Text.Encoding.ASCII.GetBytes(compressed ? "CWS" : "FWS"), 0, 3);
            swf.WriteByte((byte)version);
            // The length field is the uncompressed size, 8 header bytes plus the body, even for
            // CWS.
            swf.Write(BitConverter.GetBytes(8 + plain.Length), 0, 4);
            if (compressed)
            {
                // Two fixed bytes precede the deflate data, and no trailer follows it.
                swf.Write(new byte[] { 0x78, 0x9C }, 0, 2);
                // leaveOpen true keeps swf usable after the deflate stream is disposed, and
                // disposing flushes the compressed data into it.
                using (var deflate = new System.IO.Compression.DeflateStream(swf, System.IO.Compression.CompressionMode.Compress, true))
                    deflate.Write(plain, 0, plain.Length);
            }
            else
                swf.Write(plain, 0, plain.Length);
            return swf.ToArray();
        }

        /// <summary>Pumps the UI until the condition holds or ten seconds pass.</summary>
        public static bool WaitFor(Func<bool> condition)
        {
            Stopwatch watch = Stopwatch.StartNew();
            // DoEvents lets posted BeginInvoke calls and form events run on this thread. The
            // condition is checked once more on return, so a success on the last pass is not lost.
            while (!condition() && watch.ElapsedMilliseconds < 10000)
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }
            return condition();
        }
    }

    /// <summary>The web stand-in (stubs/web/server.py) on a free port, with the proxy pointed at it.</summary>
    sealed class WebStandIn : IDisposable
    {
        private readonly Process server;
        public readonly string Root = TestSupport.NewFolder("sites");

        public WebStandIn()
        {
            // The script is found by climbing four folders up from the test binaries.
            string script = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../stubs/web/server.py");
            server = Process.Start(new ProcessStartInfo("python3", "\"" + script + "\" \"" + Root + "\"")
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
            });
            // The server's first output line must be its port number; int.Parse throws otherwise.
            int port = int.Parse(server.StandardOutput.ReadLine());
            // Sets the process-wide default proxy, so every WebRequest without its own proxy
            // reaches this server, whatever host it names.
            WebRequest.DefaultWebProxy = new WebProxy("http://127.0.0.1:" + port + "/");
            // as FlashMagic.exe.config sets it for the program
            ServicePointManager.DefaultConnectionLimit = 1000;
        }

        public void Add(string hostPath, byte[] content)
        {
            // hostPath is a host followed by a path, as in the tests, giving Root/host/path on
            // disk.
            string path = Path.Combine(Root, hostPath);
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllBytes(path, content);
        }

        public void Dispose()
        {
            server.Kill();
        }
    }
}
