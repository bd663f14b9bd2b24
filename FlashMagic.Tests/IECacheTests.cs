/*
 * Tests the browser-cache source of FlashModel and IECacheCapture against a cache folder built on
 * disk. MakeCache writes index.txt with one tab-separated URL and file-name line per entry, writes
 * a small movie under each file name, and sets FLASHMAGIC_URLCACHE to the folder before the code
 * under test runs.
 */
using System;
using System.IO;
using System.Linq;
using Lorlerix.FlashMagic.Data;
using Lorlerix.FlashMagic.Definition;
using Lorlerix.FlashMagic.IECache;
using Xunit;

namespace FlashMagic.Tests
{
    /// <summary>The browser-cache source, over the wininet stand-in's cache folder.</summary>
    public class IECacheTests
    {
        /// <summary>
        /// Each entry must hold a tab, and the part after it names the file written. With no
        /// entries the index is empty and no movie files are written.
        /// </summary>
        private static string MakeCache(params string[] entries)
        {
            string cache = TestSupport.NewFolder("Temporary Internet Files");
            File.WriteAllLines(Path.Combine(cache, "index.txt"), entries);
            foreach (string entry in entries)
                File.WriteAllBytes(Path.Combine(cache, entry.Split('\t')[1]), TestSupport.Swf(10, 10, 1));
            Environment.SetEnvironmentVariable("FLASHMAGIC_URLCACHE", cache);
            return cache;
        }

        [Fact]
        public void CacheFolderListsOnlyTheMoviesNamedAfterTheirUrls()
        {
            string cache = MakeCache(
                "http://www.site.example/a.swf\ta[1].swf",
                "http://www.site.example/pic.gif\tpic[1].gif",
                "http://www.site.example/b.swf?v=2\tb[1].swf");
            FlashModel model = new FlashModel();

            // The "<" category lists the cache. Only .swf URLs are kept, with any query ignored,
            // so the gif entry is dropped and b.swf?v=2 is listed as b.swf, while Url points at
            // the cached file.
            model.GetFlashItemsFromLocalCategory("<");

            Assert.Equal(new[] { "a.swf", "b.swf" }, model.FlashItems.Cast<FlashItem>().Select(f => f.Name));
            Assert.Equal(new[] { Path.Combine(cache, "a[1].swf"), Path.Combine(cache, "b[1].swf") }, model.FlashItems.Cast<FlashItem>().Select(f => f.Url));

            // Calling MakeCache with nothing points the variable at a new empty folder, so the
            // same model now lists nothing.
            MakeCache();
            model.GetFlashItemsFromLocalCategory("<");
            Assert.Empty(model.FlashItems);
        }

        [Fact]
        public void CachedUrlGivesItsLocalFile()
        {
            string cache = MakeCache("http://www.site.example/first.swf\tfirst[1].swf", "http://www.site.example/movies/a-longer-name.swf\ta-longer-name[1].swf");
            Assert.Equal(Path.Combine(cache, "first[1].swf"), new IECacheCapture().GetURLCacheFileName("http://www.site.example/first.swf"));
            // an entry larger than the first one, and a URL that isn't cached
            Assert.Equal(Path.Combine(cache, "a-longer-name[1].swf"), new IECacheCapture().GetURLCacheFileName("http://www.site.example/movies/a-longer-name.swf"));
            // A URL without an entry gives an empty string, not null.
            Assert.Equal("", new IECacheCapture().GetURLCacheFileName("http://www.site.example/gone.swf"));
        }
    }
}
