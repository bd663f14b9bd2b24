/*
 * Runs FlashModel and frmMain with every request sent through WebStandIn's server, with files
 * placed under its root by host and path. The search test expects results in pages of ten and an
 * empty NextPageUrl after the last page. The page test expects relative embed sources resolved
 * against the page with their queries dropped. The download test compares the saved file with the
 * served bytes.
 */
using System.IO;
using System.Linq;
using Lorlerix.FlashMagic.Data;
using Lorlerix.FlashMagic.Definition;
using Xunit;

namespace FlashMagic.Tests
{
    /// <summary>Jobs that reach the web, run against the web stand-in.</summary>
    public class WebTests
    {
        [Fact]
        public void SearchFindsMoviesByNameOverTwoPages()
        {
            using (WebStandIn web = new WebStandIn())
            {
                // Twelve cat movies plus one dog movie; only names matching the search word are
                // expected back.
                for (int i = 1; i <= 12; i++)
                    web.Add("www.site.example/flash/cat" + i.ToString("00") + ".swf", TestSupport.Swf(10, 10, 1));
                web.Add("www.site.example/flash/dog.swf", TestSupport.Swf(10, 10, 1));
                FlashModel model = new FlashModel();

                // Like every request here, the search goes through the proxy set by WebStandIn.
                model.GetFlashLinksByBaidu("http://mp3.baidu.com/m?word=cat");
                // The first page holds cat01 to cat10 in order, with the dog movie left out.
                Assert.Equal(Enumerable.Range(1, 10).Select(i => "cat" + i.ToString("00")), model.FlashItems.Cast<FlashItem>().Select(f => f.Name));
                Assert.Equal("http://www.site.example/flash/cat01.swf", model.FlashItems[0].Url);
                Assert.NotEqual("", model.NextPageUrl);

                model.GetFlashLinksByBaidu(model.NextPageUrl);
                Assert.Equal(new[] { "cat11", "cat12" }, model.FlashItems.Cast<FlashItem>().Select(f => f.Name));
                // The second page holds the last two, and the empty NextPageUrl marks that no page
                // follows.
                Assert.Equal("", model.NextPageUrl);
            }
        }

        [Fact]
        public void StartWithAPageShowsItsRelativeAndAbsoluteEmbedsInTheWebFolder()
        {
            using (WebStandIn web = new WebStandIn())
            {
                web.Add("www.site.example/movies/page.html", System.Text.Encoding.UTF8.GetBytes(
                    "<html>\n<embed src=\"a.swf?autoplay=1\" width=100>\n<img src=\"logo.gif\">\n<embed src=\"http://cdn.example/b.swf\">\n</html>\n"));
                // Given a page address, frmMain collects the page's embeds when first shown and
                // selects the web folder in its tree.
                using (Lorlerix.FlashMagic.frmMain form = new Lorlerix.FlashMagic.frmMain("http://www.site.example/movies/page.html"))
                {
                    form.Show();
                    // Two thumbnails: the img tag is skipped, a.swf?autoplay=1 becomes a.swf in
                    // the page's folder, and the absolute source is kept.
                    Assert.True(TestSupport.WaitFor(() => form.flashThum.Controls.Count == 2));
                    Assert.Equal(new[] { "http://www.site.example/movies/a.swf", "http://cdn.example/b.swf" },
                        form.flashThum.Model.FlashItems.Cast<FlashItem>().Select(f => f.Url));
                }
            }
        }

        [Fact]
        public void HttpMovieIsDownloaded()
        {
            using (WebStandIn web = new WebStandIn())
            {
                byte[] movie = TestSupport.Swf(200, 100, 5);
                web.Add("www.site.example/m/film.swf", movie);
                string target = TestSupport.NewFolder();
                FlashModel model = new FlashModel();
                string done = null;
                model.DownloadComplete += (s, e) => done = e.FocusdItem.Name;

                model.DownSingleFlashItem(new FlashItem("http://www.site.example/m/film.swf", "film"), target);

                // The completion handler runs once the download is done, and WaitFor keeps the UI
                // pumping until then.
                Assert.True(TestSupport.WaitFor(() => done != null));
                Assert.Equal(movie, File.ReadAllBytes(Path.Combine(target, "film.swf")));
            }
        }
    }
}
