/*
 * Drives frmMain and FullScreenPreview through their controls. Choosing a folder node in the tree
 * fills the thumbnail and list views, and choosing it again replaces the thumbnails. A vanished
 * folder expands to no children, and a library folder under FlashDownSettings in the application
 * data folder is deleted from the tree's context menu. The full-screen Next command wraps from the
 * last movie to the first. Controls are found by type, text or reflection, and the UI is pumped
 * with WaitFor between steps.
 */
using System;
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
                // A node is added under the fourth root node with its folder path in Tag, and
                // selecting it triggers the load.
                TreeNode node = tree.Nodes[3].Nodes.Add("movies");
                node.Tag = folder;
                tree.SelectedNode = node;

                Assert.True(TestSupport.WaitFor(() => form.flashThum.Controls.Count == 2));
                Assert.Equal(new[] { "one", "two" }, form.flashThum.Controls.Cast<FlashPreviewer>().Select(p => p.ReferFlashItem.Name));
                // choosing the folder again rebuilds the thumbnails and disposes the old ones
                FlashPreviewer[] first = form.flashThum.Controls.Cast<FlashPreviewer>().ToArray();
                TreeNode again = tree.Nodes[3].Nodes.Add("again");
                again.Tag = folder;
                tree.SelectedNode = again;
                // The old thumbnails must be disposed and two new ones shown, not four.
                Assert.True(TestSupport.WaitFor(() => first.All(p => p.IsDisposed) && form.flashThum.Controls.Count == 2));
                // a folder deleted after the tree was built expands to nothing
                TreeNode gone = node.Nodes.Add("gone");
                gone.Tag = Path.Combine(folder, "gone");
                // A placeholder child makes the node expandable; expanding a folder that no longer
                // exists clears it and adds nothing.
                gone.Nodes.Add("placeholder");
                gone.Expand();
                Assert.Empty(gone.Nodes);

                ToolStrip tools = form.Controls.OfType<ToolStrip>().First(t => !(t is StatusStrip));
                // The "列表" (list) button switches to the list view.
                tools.Items.Cast<ToolStripItem>().Single(i => i.Text == "列表").PerformClick();
                // Group 1 holds the two movies and group 0 the adverts fetched in the background,
                // so this waits for both.
                Assert.True(TestSupport.WaitFor(() => form.flashListView.Groups[1].Items.Count == 2 && form.flashListView.Groups[0].Items.Count > 0));
                Assert.True(form.flashListView.Visible && !form.flashThum.Visible);
            }
        }

        [Fact]
        public void LibraryFolderHoldingAMovieIsDeletedFromTheTreeMenu()
        {
            string name = "cat-" + Guid.NewGuid().ToString("N").Substring(0, 8);
            string category = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "FlashDownSettings", name);
            Directory.CreateDirectory(category);
            File.WriteAllBytes(Path.Combine(category, "one.swf"), TestSupport.Swf(100, 80, 20));
            using (frmMain form = new frmMain(null))
            {
                form.Show();
                TreeView tree = form.folderBrowser.Controls.OfType<TreeView>().Single();
                ContextMenuStrip menu = tree.ContextMenuStrip;
                // With no node selected the context menu does not open.
                tree.SelectedNode = null;
                menu.Show(tree, 5, 5);
                Assert.False(menu.Visible);

                // Library folders are listed under the third root node, so the new folder is found
                // there by name.
                tree.SelectedNode = tree.Nodes[2].Nodes.Cast<TreeNode>().Single(n => n.Text == name);
                menu.Show(tree, 5, 5);
                // The delete asks for confirmation in a modal dialog. This timer ticks inside that
                // dialog's message loop and answers Yes on every modal form.
                Timer yes = new Timer { Interval = 200 };
                yes.Tick += (s, e) => Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList().ForEach(f => f.DialogResult = DialogResult.Yes);
                yes.Start();
                menu.Items.Cast<ToolStripItem>().Single(i => i.Text == "删除文件夹").PerformClick();
                yes.Dispose();

                Assert.False(Directory.Exists(category));
                Assert.DoesNotContain(name, tree.Nodes[2].Nodes.Cast<TreeNode>().Select(n => n.Text));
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
                // Starts on the second of two movies, so Next has to wrap to the first.
                view.flashPreviewer.ReferFlashItem = model.FlashItems[1];
                view.Show();
                Label counter = view.Controls.OfType<Label>().Single();
                Assert.Equal("共有 2 张，当前为第 2 张", counter.Text);

                // The Next menu item is a private field of FlashPreviewer, so it is read through
                // reflection by its field name.
                ToolStripMenuItem next = (ToolStripMenuItem)typeof(FlashPreviewer).GetField("下一个Flash影片ToolStripMenuItem",
                    System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(view.flashPreviewer);
                next.PerformClick();

                Assert.Same(model.FlashItems[0], view.flashPreviewer.ReferFlashItem);
                // The counter label follows the move and now shows the first of two.
                Assert.Equal("共有 2 张，当前为第 1 张", counter.Text);
            }
        }
    }
}
