/*
 * Drives the main window through its savefile menu handlers and checks what reaches the disk, the
 * tree and the recent-files list in the shared settings. Each test writes its savefiles into fresh
 * temporary folders. Dialogs that a handler opens are answered by Answer, which is queued before
 * the Click that blocks on them.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Kopain;
using Xunit;
using static KopainTests.Helpers;

namespace KopainTests
{
    public class FileTests
    {
        [Fact]
        public void NewCopiesTheTemplateToTheChosenName()
        {
            string file = Savefile(NewFolder(), Note("A"));
            string newFile = Path.Combine(NewFolder(), "fresh.xml.kop");
            using (var form = Start(file))
            {
                // The edit is made before New, and the assert on the old file then shows that New
                // saved the open savefile before switching.
                Text(form).Text = "edited";
                Answer(FileName(newFile));
                Click(form, "mnuSavefileNew_Click");
                Assert.Contains("edited", File.ReadAllText(file));
                Assert.True(File.Exists(newFile));
                // The fresh savefile starts with one note titled "new note" and becomes the last
                // used file.
                Assert.Equal("new note", Tree(form).Nodes[0].Text);
                Assert.Equal(newFile, KopainSetting.Instance.Settings.GetLastUsedMRUFile());
            }
        }

        [Fact]
        public void OpenShowsTheChosenFile()
        {
            string first = Savefile(NewFolder(), Note("A"));
            string second = Savefile(NewFolder(), Note("B"));
            using (var form = Start(first))
            {
                // The edit before Open shows the same thing for Open: the first file must hold it
                // after the switch.
                Text(form).Text = "edited";
                Answer(FileName(second));
                Click(form, "mnuSavefileOpen_Click");
                Assert.Equal("B", Tree(form).Nodes[0].Text);
                Assert.Contains("edited", File.ReadAllText(first));
                // Opening a file that is not XML leads to a second modal form, which is closed
                // with OK. The window must still show the second file, keep it as last used, and
                // leave the tree and text box enabled.
                string corrupt = Path.Combine(NewFolder(), "corrupt.xml.kop");
                File.WriteAllText(corrupt, "not xml");
                Answer(FileName(corrupt), Result(DialogResult.OK));
                Click(form, "mnuSavefileOpen_Click");
                Assert.Equal("Kopain - " + second, form.Text);
                Assert.Equal(second, KopainSetting.Instance.Settings.GetLastUsedMRUFile());
                Assert.True(Tree(form).Enabled && Text(form).Enabled);
            }
        }
            [Fact]
        public void RecentFilesListNewestFirstAndOpen()
        {
            string older = Savefile(NewFolder(), Note("Old"));
            string newer = Savefile(NewFolder(), Note("New"));
            // older is recorded first and Start then records newer, so newer must head the list.
            KopainSetting.Instance.Settings.AddMRUFile(older);
            using (var form = Start(newer))
            {
                // The list is read only after the drop-down's opening handler has run, because
                // that handler fills the items.
                Click(form, "mnuRecentFiles_DropDownOpening");
                var items = Get<ToolStripMenuItem>(form, "mnuRecentFiles").DropDownItems;
                Assert.Equal(newer, items[0].Text);
                Assert.Equal(older, items[1].Text);
                // Whatever the window records when it opens newer, the list must hold newer only
                // once.
                Assert.Single(KopainSetting.Instance.Settings.MRU, mru => mru.Name == newer);
                Text(form).Text = "edited";
                // Clicking the second item opens older, and the edit must first be saved into
                // newer.
                items[1].PerformClick();
                Assert.Equal("Old", Tree(form).Nodes[0].Text);
                Assert.Contains("edited", File.ReadAllText(newer));
                Assert.Equal(older, KopainSetting.Instance.Settings.GetLastUsedMRUFile());
            }
        }

        [Fact]
        public void ExportWritesAFileANoteAndAFolderABranch()
        {
            string folder = NewFolder();
            File.WriteAllText(Path.Combine(folder, "linked.rtf"), "linked text");
            // A holds two children titled Same with data "one" and "two". B/C has a slash in its
            // title. L has an empty Data and is linked to linked.rtf in the savefile's folder.
            string file = Savefile(folder, Note("A", Note("Same", "", "one") + Note("Same", "", "two")) + Note("B/C")
                + "<Note title=\"L\" file=\"linked.rtf\" id=\"l\" visible=\"true\" cursorPosition=\"0\"><Data /></Note>");
            string target = Path.Combine(folder, "export");
            using (var form = Start(file))
            {
                Answer(FileName(target));
                Click(form, "mnuSavefileExport_Click");
            }
            // The second Same becomes "Same (2)", the slash becomes "_", and L's text comes from
            // its linked file, not from its Data.
            Assert.True(File.Exists(Path.Combine(target, "A.rtf")));
            Assert.Equal("one", File.ReadAllText(Path.Combine(target, "A", "Same.rtf")));
            Assert.Equal("two", File.ReadAllText(Path.Combine(target, "A", "Same (2).rtf")));
            Assert.True(File.Exists(Path.Combine(target, "B_C.rtf")));
            Assert.Equal("linked text", File.ReadAllText(Path.Combine(target, "L.rtf")));
        }

        [Fact]
        public void ExportStopsPastTheLimitOfSimilarTitles()
        {
            var notes = new System.Text.StringBuilder();
            // i runs from 0 to MaxSimilarTitles, one note past the limit. With 100, notes 2 to 100
            // take "Same (2)" to "Same (100)". For the 101st, number reaches 101, which is over
            // 100, so the export throws.
            for (int i = 0; i <= Export.MaxSimilarTitles; i++)
            {
                notes.Append(Note("Same"));
            }
            string folder = NewFolder();
            var root = new Savefile(Savefile(folder, notes.ToString())).NoteRoot;
            // Export is called directly on the notes read back through Savefile, with no window.
            // The reported name is the first title's file in the target folder.
            var exc = Assert.Throws<Kopain.Exception.TooManySimilarTitlesToExport>(() => Export.ExportSavefile(folder, "export", root.Note));
            Assert.Equal(Path.Combine(folder, "export", "Same.rtf"), exc.Filename);
        }

        [Fact]
        public void EscMinimizesAndClosingStoresTreeAndNote()
        {
            string file = Savefile(NewFolder(), Note("A", Note("A1")));
            using (var hidden = new frmMain())
            {
                // Without a window manager only a form not yet shown keeps the state it was given.
                KopainSetting.Instance.Settings.KeyAction.Esc = KeyActionTypesEsc.Minimize;
                // (char)27 is Esc. With the setting at Minimize, the key press handler minimizes
                // the form.
                Call(hidden, "frmMain_KeyPress", hidden, new KeyPressEventArgs((char)27));
                // Setting Esc to Close straight after the call keeps Minimize out of later tests,
                // since the settings object is shared.
                KopainSetting.Instance.Settings.KeyAction.Esc = KeyActionTypesEsc.Close;
                Assert.Equal(FormWindowState.Minimized, hidden.WindowState);
            }
            var form = Start(file);
            // Collapsing A hides its child. After closing, A is stored visible and A1 is not, and
            // the text typed into the box lands in A's Data.
            Tree(form).Nodes[0].Collapse();
            Text(form).Text = "last words";
            form.Close();
            var note = new Savefile(file).NoteRoot.Note[0];
            Assert.Contains("last words", note.Data);
            Assert.True(note.visible);
            Assert.False(note.Note[0].visible);
        }
    }
}
