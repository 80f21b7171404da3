using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Kopain;
using Xunit;
using static KopainTests.Helpers;

namespace KopainTests
{
    /// <summary>
    /// The main form is driven through its handlers and controls, and the save file is read back
    /// from disk to see what was stored.
    /// </summary>
    public class NoteTests
    {
        static void Press(NotesTextbox textbox, Keys keys)
        {
            // Keys are passed straight to OnKeyDown, so no real keyboard input or focus is needed.
            Call(textbox, "OnKeyDown", new KeyEventArgs(keys));
        }

        [Fact]
        public void LeavingANoteStoresTextAndCursor()
        {
            string file = Savefile(NewFolder(), Note("A") + Note("B", "", @"{\rtf1\ansi Bee}"));
            using (var form = Start(file))
            {
                var text = Text(form);
                text.Text = "Hello";
                text.SelectionStart = 3;
                // Changing the selection writes the note being left to disk, text and cursor
                // position both.
                Tree(form).SelectedNode = Tree(form).Nodes[1];
                Assert.Equal("Bee", text.Text);
                var noteA = new Savefile(file).NoteRoot.Note[0];
                Assert.Contains("Hello", noteA.Data);
                Assert.Equal(3, noteA.cursorPosition);
            }
        }

        [Fact]
        public void ARefusedSelectionKeepsTheNoteItLeaves()
        {
            string file = Savefile(NewFolder(), Note("A") + Note("B") + Note("C"));
            using (var form = Start(file))
            {
                var tree = Tree(form);
                // BeforeSelect refuses B, so A stays selected and text typed next must still be
                // stored in A.
                tree.BeforeSelect += (sender, e) => e.Cancel = "B" == e.Node.Text;
                tree.SelectedNode = tree.Nodes[1];
                Assert.Equal("A", tree.SelectedNode.Text);
                Text(form).Text = "still A";
                tree.SelectedNode = tree.Nodes[2];
                var notes = new Savefile(file).NoteRoot.Note;
                Assert.Contains("still A", notes[0].Data);
                Assert.DoesNotContain("still A", notes[1].Data);
            }
        }

        [Fact]
        public void AMissingLinkedFileIsNotWritten()
        {
            string folder = NewFolder();
            // The Replace acts on every note, so A and A1 both link to a file that does not exist.
            string file = Savefile(folder, Note("A", Note("A1")).Replace("file=\"\"", "file=\"gone.rtf\""));
            var form = Start(file);
            Assert.False(Text(form).Enabled);
            Click(form, "mnuSavefileSave_Click");
            Tree(form).Nodes[0].Collapse();
            form.Close();
            // Saving, collapsing and closing must not create the missing linked file.
            Assert.False(File.Exists(Path.Combine(folder, "gone.rtf")));
            // Collapsing A is stored as A1 no longer being visible.
            Assert.False(new Savefile(file).NoteRoot.Note[0].Note[0].visible);
        }

        [Fact]
        public void KeysFormatTheSelectionAndNavigate()
        {
            string file = Savefile(NewFolder(), Note("A", Note("A1")) + Note("B"));
            using (var form = Start(file))
            {
                var tree = Tree(form);
                var text = Text(form);
                text.Text = "word";
                text.SelectAll();
                Press(text, Keys.Control | Keys.B);
                Assert.True(text.SelectionFont.Bold);
                Press(text, Keys.Control | Keys.I);
                // Italic is added on top of bold, and a second Ctrl+B removes only bold.
                Assert.Equal(FontStyle.Bold | FontStyle.Italic, text.SelectionFont.Style);
                Press(text, Keys.Control | Keys.B);
                Assert.Equal(FontStyle.Italic, text.SelectionFont.Style);
                tree.Nodes[0].Collapse();
                // With A collapsed, A1 is skipped, so the next node is B.
                Press(text, Keys.Alt | Keys.Down);
                Assert.Equal("B", tree.SelectedNode.Text);
                Press(text, Keys.Alt | Keys.Up);
                Assert.Equal("A", tree.SelectedNode.Text);
                text.Focus();
                Press(text, Keys.F6);
                Assert.True(tree.Focused);
            }
        }

        [Fact]
        public void LinkToFileShowsAndKeepsTheFile()
        {
            string folder = NewFolder();
            string file = Savefile(folder, Note("A"));
            string rtf = Path.Combine(folder, "linked.rtf");
            File.WriteAllText(rtf, @"{\rtf1\ansi Linked}");
            using (var form = Start(file))
            {
                // Answers are used in order by the dialogs that appear: Yes to the question, then
                // the chosen file.
                Answer(Result(DialogResult.Yes), FileName(rtf));
                Click(form, "mnuNoteLinkToFile_Click");
                Assert.Equal("Linked", Text(form).Text);
                // Only the file name is stored, relative to the save file's folder.
                Assert.Equal("linked.rtf", new Savefile(file).NoteRoot.Note[0].file);
                var labels = Get<KopainStatusstrip>(form, "statusStripMain").Items;
                // The folder is shown with a backslash appended, whatever the platform's
                // separator.
                Assert.Equal(folder + "\\", labels[0].Text);
                Assert.Equal("linked.rtf", labels[1].Text);
                Text(form).Text = "Changed";
                Click(form, "mnuSavefileSave_Click");
                // Saving writes the editor's text into the linked file, not into the save file.
                Assert.Contains("Changed", File.ReadAllText(rtf));
            }
        }

        [Fact]
        public void InfoChangesTheTitle()
        {
            string file = Savefile(NewFolder(), Note("A"));
            using (var form = Start(file))
            {
                Answer(dialog =>
                {
                    Get<TextBox>(dialog, "txtTitle").Text = "Info title";
                    dialog.AcceptButton.PerformClick();
                });
                Click(form, "mnuNoteInfoShow_Click");
                Assert.Equal("Info title", Tree(form).Nodes[0].Text);
                Assert.Equal("Info title", new Savefile(file).NoteRoot.Note[0].title);
            }
        }

        [Fact]
        public void InfoDialogChangesOnlyWithOK()
        {
            var root = new Savefile(Savefile(NewFolder(), Note("A"))).NoteRoot;
            var note = root.Note[0];
            // Cancel runs first, so the OK run also starts from title "A".
            foreach (bool ok in new[] { false, true })
            {
                using (var dialog = new FormShowNoteInfo(note, root))
                {
                    Answer(form =>
                    {
                        Get<TextBox>(form, "txtTitle").Text = "B";
                        (ok ? form.AcceptButton : form.CancelButton).PerformClick();
                    });
                    Assert.Equal(ok ? DialogResult.OK : DialogResult.Cancel, dialog.ShowDialog());
                    Assert.Equal(ok ? "B" : "A", note.title);
                    Assert.Equal(ok ? FormShowNoteInfo.ChangeType.Title : FormShowNoteInfo.ChangeType.None, dialog.Changes);
                }
            }
        }
    }
}
