/*
 * Starts the main form on a given save file and checks the tree, editor and caption it ends up
 * with. This includes the path where the file is missing and the recent-files menu is used to
 * recover. Queued dialog answers steer the start-up prompts, and the shared settings instance
 * holds the recent-file list.
 */
using System.IO;
using System.Windows.Forms;
using Kopain;
using Xunit;
using static KopainTests.Helpers;

namespace KopainTests
{
    public class StartTests
    {
        [Fact]
        public void StartShowsTheTreeOfTheLastFile()
        {
            // A has a child and B carries RTF text, so the load has to handle both nesting and
            // note content.
            string file = Savefile(NewFolder(), Note("A", Note("A1")) + Note("B", "", @"{\rtf1 hello}"));
            using (var form = Start(file))
            {
                var tree = Tree(form);
                Assert.Equal(2, tree.Nodes.Count);
                Assert.Equal("A1", tree.Nodes[0].Nodes[0].Text);
                Assert.Equal("B", tree.Nodes[1].Text);
                Assert.True(tree.Enabled);
                // The caption shows the full path with no unsaved mark.
                Assert.Equal("Kopain - " + file, form.Text);
            }
        }

        [Fact]
        public void AMissingLastFileCanBeDroppedFromTheList()
        {
            string file = Path.Combine(NewFolder(), "gone.xml.kop");
            // OK then Yes answer the start-up prompts in order, and the Yes is what removes the
            // missing file from the recent list.
            Answer(Result(DialogResult.OK), Result(DialogResult.Yes));
            using (var form = Start(file))
            {
                // With no file loaded, both the tree and the editor stay disabled.
                Assert.False(Tree(form).Enabled);
                Assert.False(Text(form).Enabled);
                Assert.False(KopainSetting.Instance.Settings.HasMRUFile(file));
            }
        }

        [Fact]
        public void ARecentFileOpensAfterAFailedStart()
        {
            string other = Savefile(NewFolder(), Note("Other"));
            KopainSetting.Instance.Settings.AddMRUFile(other);
            Answer(Result(DialogResult.OK), Result(DialogResult.No));
            using (var form = Start(Path.Combine(NewFolder(), "gone.xml.kop")))
            {
                // The recent-files items are built when the drop-down opens, so the opening
                // handler must run before any item can be clicked. The test takes item 1, so it
                // relies on where the menu places the other file after a failed start.
                Click(form, "mnuRecentFiles_DropDownOpening");
                Get<ToolStripMenuItem>(form, "mnuRecentFiles").DropDownItems[1].PerformClick();
                Assert.Equal("Other", Tree(form).Nodes[0].Text);
                // Opening a file re-enables the tree that the failed start left disabled.
                Assert.True(Tree(form).Enabled);
            }
        }
    }
}
