/*
 * Exercises the note tree's menu handlers for adding, moving, deleting and renaming. After each
 * one the test rereads the save file from disk to prove the change was stored at once. Two Titles
 * helpers flatten a note array and a tree-node collection into the same nested text, so disk, tree
 * and in-memory notes can be compared as strings. Each test starts with the first top-level node
 * selected.
 */
using System.IO;
using System.Windows.Forms;
using Kopain;
using Xunit;
using static KopainTests.Helpers;

namespace KopainTests
{
    public class TreeTests
    {
        /// <summary>
        /// Writes each note as its title followed by its children in parentheses, so A holding A1
        /// beside B gives "A(A1())B()". A leaf's null Note array is treated as empty.
        /// </summary>
        static string Titles(NoteType[] notes)
        {
            string titles = "";
            foreach (NoteType note in notes ?? new NoteType[0])
            {
                titles += note.title + "(" + Titles(note.Note) + ")";
            }
            return titles;
        }

        /// <summary>
        /// Mirrors the note version for tree nodes, so it produces the same text whenever the tree
        /// matches the notes.
        /// </summary>
        static string Titles(TreeNodeCollection nodes)
        {
            string titles = "";
            foreach (TreeNode node in nodes)
            {
                titles += node.Text + "(" + Titles(node.Nodes) + ")";
            }
            return titles;
        }

        /// <summary>
        /// Builds a new Savefile from the path on each call, so assertions see what was written to
        /// disk rather than the form's copy.
        /// </summary>
        static string Saved(string file)
        {
            return Titles(new Savefile(file).NoteRoot.Note);
        }

        [Fact]
        public void AddSiblingAndChildAreSaved()
        {
            string file = Savefile(NewFolder(), Note("A", Note("A1")) + Note("B"));
            using (var form = Start(file))
            {
                // With A selected, the sibling goes right after A and before B, and it becomes the
                // selection.
                Click(form, "mnuTreeNodeAddSibling_Click");
                Assert.Equal("A(A1())new note()B()", Saved(file));
                Assert.Equal("new note", Tree(form).SelectedNode.Text);
                Tree(form).SelectedNode = Tree(form).Nodes[0];
                // The new child goes after A's existing children.
                Click(form, "mnuTreeNodeAddChild_Click");
                Assert.Equal("A(A1()new note())new note()B()", Saved(file));
                // The tree must match the reloaded file after both additions.
                Assert.Equal(Saved(file), Titles(Tree(form).Nodes));
            }
        }

        [Fact]
        public void MovesAreSavedAtOnceAndLeaveTheCaptionUnmarked()
        {
            string file = Savefile(NewFolder(), Note("A", Note("A1")) + Note("B") + Note("C"));
            using (var form = Start(file))
            {
                var tree = Tree(form);
                var root = Get<Savefile>(form, "_saveFile").NoteRoot;
                // A moves below B, and its child travels with it.
                Click(form, "mnuTreeNodeMoveDown_Click");
                Assert.Equal("B()A(A1())C()", Saved(file));
                tree.SelectedNode = tree.Nodes[2];
                // Moving right makes C the last child of its previous sibling, A.
                Click(form, "mnuTreeNodeMoveRight_Click");
                Assert.Equal("B()A(A1()C())", Saved(file));
                tree.SelectedNode = tree.Nodes[1].Nodes[0];
                // Moving left puts A1 after its former parent, at that parent's level. The
                // selection stays on A1, so the next move up swaps it above A.
                Click(form, "mnuTreeNodeMoveLeft_Click");
                Assert.Equal("B()A(C())A1()", Saved(file));
                Click(form, "mnuTreeNodeMoveUp_Click");
                Assert.Equal("B()A1()A(C())", Saved(file));
                Assert.Equal(Saved(file), Titles(tree.Nodes));
                // The in-memory notes come from the form's private _saveFile field, so disk, tree
                // and memory must all agree.
                Assert.Equal(Saved(file), Titles(root.Note));
                // Moves save at once, so the caption shows no unsaved mark.
                Assert.Equal("Kopain - " + file, form.Text);
            }
        }

        [Fact]
        public void ABlockedMoveKeepsTheSelection()
        {
            string file = Savefile(NewFolder(), Note("A", Note("A1")) + Note("B"));
            using (var form = Start(file))
            {
                var tree = Tree(form);
                // With A first at the top level, up and left have nowhere to go, and right has no
                // previous sibling to move under.
                foreach (string move in new[] { "mnuTreeNodeMoveUp_Click", "mnuTreeNodeMoveLeft_Click", "mnuTreeNodeMoveRight_Click" })
                {
                    Click(form, move);
                    Assert.Same(tree.Nodes[0], tree.SelectedNode);
                }
                tree.SelectedNode = tree.Nodes[1];
                // B is last, so moving down is blocked as well, and the order stays as loaded.
                Click(form, "mnuTreeNodeMoveDown_Click");
                Assert.Same(tree.Nodes[1], tree.SelectedNode);
                Assert.Equal("A(A1())B()", Titles(tree.Nodes));
            }
        }

        [Fact]
        public void DeleteRemovesTheNoteWithItsChildren()
        {
            string file = Savefile(NewFolder(), Note("A", Note("A1")) + Note("B"));
            using (var form = Start(file))
            {
                // Yes answers the delete confirmation.
                Answer(Result(DialogResult.Yes));
                Click(form, "mnuTreeNodeDelete_Click");
                // A1 is removed along with its parent.
                Assert.Equal("B()", Saved(file));
                Assert.Equal("B()", Titles(Tree(form).Nodes));
            }
        }

        [Fact]
        public void ChangeNameSavesTheNewTitle()
        {
            string file = Savefile(NewFolder(), Note("A"));
            using (var form = Start(file))
            {
                var tree = Tree(form);
                Click(form, "mnuTreeNodeChangeName_Click");
                // The label editor opened by the rename handler is a child control of the tree,
                // and setting its text enters the new name.
                foreach (Control control in tree.Controls)
                {
                    control.Text = "Renamed";
                }
                // EndEdit(false) commits the edit rather than cancelling it, and the saved title
                // is checked right after.
                tree.SelectedNode.EndEdit(false);
                Assert.Equal("Renamed()", Saved(file));
            }
        }
    }
}
