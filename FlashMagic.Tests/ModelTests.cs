/*
 * Tests FlashModel and FlashItem: reading a movie header from plain and compressed files, saving
 * and reloading the settings, and the background advert fetch. It also covers copying selected
 * local movies when one was deleted after listing, and the wrap-around navigation of
 * FlashItemCollection. The copy test then starts a download held open by a local listener, lists
 * it under the "|" category and checks that it is reported as failed once the listener stops.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Lorlerix.FlashMagic;
using Lorlerix.FlashMagic.Data;
using Lorlerix.FlashMagic.Definition;
using Xunit;

namespace FlashMagic.Tests
{
    public class ModelTests
    {
        [Fact]
        public void SwfHeaderIsReadFromPlainAndCompressedMovies()
        {
            string folder = TestSupport.NewFolder();
            // 550 by 400 pixels, 40 frames at rate 24; Swf's defaults give version 6 and a zero
            // rate fraction.
            byte[] plain = TestSupport.Swf(550, 400, 40, 24);
            File.WriteAllBytes(Path.Combine(folder, "plain.swf"), plain);
            // 320 by 240 pixels, 300 frames, rate byte 30 with fraction byte 128, version 8,
            // compressed. A fraction of 128/256 makes the expected rate 30.5.
            File.WriteAllBytes(Path.Combine(folder, "packed.swf"), TestSupport.Swf(320, 240, 300, 30, true, 8, 128));

            FlashItem item = new FlashItem(Path.Combine(folder, "plain.swf"), "plain");
            Assert.Equal(new object[] { 550, 400, 6, 24f, 40, plain.Length, false },
                new object[] { item.Width, item.Height, item.Version, item.FrameRate, item.FrameCount, item.FileLength, item.IsCompressed });
            item = new FlashItem(Path.Combine(folder, "packed.swf"), "packed");
            // FileLength equals the plain movie's length here too, because both files carry the
            // same header length field (8 plus the uncompressed 17-byte body, 25 bytes). It
            // follows that field, not the size on disk.
            Assert.Equal(new object[] { 320, 240, 8, 30.5f, 300, plain.Length, true },
                new object[] { item.Width, item.Height, item.Version, item.FrameRate, item.FrameCount, item.FileLength, item.IsCompressed });
        }

        [Fact]
        public void SettingsSurviveSaveAndRefresh()
        {
            FlashModel model = new FlashModel();
            string before = model.MyConfig.FlashPlayerBGColor;
            // SaveConfig writes where a new FlashModel reads, so the old colour is put back in
            // finally even if the assertion fails.
            try
            {
                model.MyConfig.FlashPlayerBGColor = "336699";
                model.SaveConfig();
                Assert.Equal("336699", new FlashModel().MyConfig.FlashPlayerBGColor);
            }
            finally
            {
                model.MyConfig.FlashPlayerBGColor = before;
                model.SaveConfig();
            }
        }

        [Fact]
        public void AdvertsAreFetchedInTheBackground()
        {
            FlashModel model = new FlashModel();
            model.GetADItems();
            // GetADItems returns before the data arrives; SyncADData turns true when the fetch
            // finishes, and WaitFor pumps the UI meanwhile.
            Assert.True(TestSupport.WaitFor(() => model.SyncADData));
            Assert.Equal(6, model.ADItems.Count);
            Assert.Equal("示范开发团队", model.ADItems[0].Name);
        }

        [Fact]
        public void SelectedLocalMoviesAreCopiedAndAMissingOneFails()
        {
            string folder = TestSupport.NewFolder(), target = TestSupport.NewFolder();
            foreach (string name in new[] { "a", "b", "gone" })
                File.WriteAllBytes(Path.Combine(folder, name + ".swf"), TestSupport.Swf(100, 100, 10 + name.Length));
            FlashModel model = new FlashModel();
            model.GetFlashItemsFromLocalCategory(folder);
            // Everything is selected before gone.swf is deleted, so it stays in the list and its
            // copy has to fail.
            model.ChangeFlashItemsState(true);
            File.Delete(Path.Combine(folder, "gone.swf"));
            List<string> completed = new List<string>(), failed = new List<string>();
            // The handlers may run off the test thread, so both lists are guarded by the one lock
            // on completed.
            model.DownloadComplete += (s, e) => { lock (completed) completed.Add(e.FocusdItem.Name); };
            model.DownloadError += (s, e) => { lock (completed) failed.Add(e.FocusdItem.Name); };

            model.DownLoadSelectedFlash(target);

            // Three reports in all: two completed copies and one failure.
            Assert.True(TestSupport.WaitFor(() => { lock (completed) return completed.Count + failed.Count == 3; }));
            Assert.Equal(new[] { "a", "b" }, completed.OrderBy(n => n));
            Assert.Equal(new[] { "gone" }, failed);
            Assert.Equal(File.ReadAllBytes(Path.Combine(folder, "b.swf")), File.ReadAllBytes(Path.Combine(target, "b.swf")));
            Assert.Equal(new[] { "a.swf", "b.swf" }, Directory.GetFiles(target).Select(Path.GetFileName).OrderBy(n => n));
            // Finished copies leave the "|" listing empty; the hanging download below shows up in
            // it.
            model.GetFlashItemsFromLocalCategory("|");
            Assert.Empty(model.FlashItems);

            // a download that hangs on its server, started again from the shown "|" list
            System.Net.Sockets.TcpListener server = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
            server.Start();
            System.Net.IWebProxy proxy = System.Net.WebRequest.DefaultWebProxy;
            // The proxy points at a listener that never answers, so the download stays in progress
            // until the listener stops.
            System.Net.WebRequest.DefaultWebProxy = new System.Net.WebProxy("http://127.0.0.1:" + ((System.Net.IPEndPoint)server.LocalEndpoint).Port + "/");
            try
            {
                model.DownSingleFlashItem(new FlashItem("http://www.site.example/slow.swf", "slow"), target);
                model.GetFlashItemsFromLocalCategory("|");
                // Downloading everything in the "|" listing starts the hanging movie a second
                // time, so two downloads are tracked.
                model.DownLoadAllFlash(TestSupport.NewFolder());
                Assert.Equal(2, model.DownloadFlashItems.Count);
            }
            finally
            {
                server.Stop();
                System.Net.WebRequest.DefaultWebProxy = proxy;
            }
            // Stopping the listener makes both hanging downloads fail, taking failures from one to
            // three.
            Assert.True(TestSupport.WaitFor(() => { lock (completed) return failed.Count == 3; }));
        }

        [Fact]
        public void CollectionWrapsAtBothEndsAndReindexesAfterRemoval()
        {
            FlashItemCollection items = new FlashItemCollection();
            FlashItem first = new FlashItem("1.swf", "1"), middle = new FlashItem("2.swf", "2"), last = new FlashItem("3.swf", "3");
            items.Add(first);
            items.Add(middle);
            items.Add(last);
            // Next after the last item wraps to the first, and Before the first wraps to the last.
            Assert.Same(first, items.Next(last.Key));
            Assert.Same(last, items.Before(first.Key));
            items.Remove(middle);
            // Removing the middle item moves the last one's Index from 2 to 1, and Next from it
            // still wraps to the first.
            Assert.Equal(1, items.FindItem(last.Key).Index);
            Assert.Same(first, items.Next(last.Key));
        }
    }
}
