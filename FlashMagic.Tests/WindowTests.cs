using System.IO;
using System.Linq;
using System.Windows.Forms;
using Lorlerix.Common.WindowsControl;
using Lorlerix.FlashMagic;
using Lorlerix.FlashMagic.Data;
using Lorlerix.FlashMagic.Definition;
using Xunit;

namespace FlashMagic.Tests
{
    /// <summary>The main window and the full-screen view, as the start joins them.</summary>
    public class WindowTests
    {
        private static string MovieFolder()
        {
            string folder = TestSupport.NewFolder();
            File.WriteAllBytes(Path.Combine(folder, "one.swf"), TestSupport.Swf(100, 80, 20));
            File.WriteAllBytes(Path.Combine(folder, "two.swf"), TestSupport.Swf(100, 80, 30));
            return folder;
        }

        [Fact]
        public void FolderChosenInTheTreeShowsItsMoviesInBothViews()
        {
            string folder = MovieFolder();
            using (frmMain form = new frmMain(null))
            {
                form.Show();
                TreeView tree = form.folderBrowser.Controls.OfType<TreeView>().Single();
                TreeNode node = tree.Nodes[3].Nodes.Add("movies");
                node.Tag = folder;
                tree.SelectedNode = node;

                Assert.True(TestSupport.WaitFor(() => form.flashThum.Controls.Count == 2));
                Assert.Equal(new[] { "one", "two" }, form.flashThum.Controls.Cast<FlashPreviewer>().Select(p => p.ReferFlashItem.Name));

                ToolStrip tools = form.Controls.OfType<ToolStrip>().First(t => !(t is StatusStrip));
                tools.Items.Cast<ToolStripItem>().Single(i => i.Text == "列表").PerformClick();
                Assert.True(TestSupport.WaitFor(() => form.flashListView.Groups[1].Items.Count == 2 && form.flashListView.Groups[0].Items.Count > 0));
                Assert.True(form.flashListView.Visible && !form.flashThum.Visible);
            }
        }

        [Fact]
        public void FullScreenNextWrapsFromTheLastMovieAndTheCounterFollows()
        {
            FlashModel model = new FlashModel();
            model.GetFlashItemsFromLocalCategory(MovieFolder());
            using (FullScreenPreview view = new FullScreenPreview())
            {
                view.flashPreviewer.AttachToModel(model);
                view.flashPreviewer.ReferFlashItem = model.FlashItems[1];
                view.Show();
                Label counter = view.Controls.OfType<Label>().Single();
                Assert.Equal("共有 2 张，当前为第 2 张", counter.Text);

                ToolStripMenuItem next = (ToolStripMenuItem)typeof(FlashPreviewer).GetField("下一个Flash影片ToolStripMenuItem",
                    System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(view.flashPreviewer);
                next.PerformClick();

                Assert.Same(model.FlashItems[0], view.flashPreviewer.ReferFlashItem);
                Assert.Equal("共有 2 张，当前为第 1 张", counter.Text);
            }
        }
    }
}
