/*
 * Fills the dialog from a note and its root. When OK is pressed, it copies an edited title into
 * the note and marks that in Changes for the caller to read after the dialog closes. Cancel leaves
 * the note untouched.
 */
using System;
using System.Windows.Forms;

namespace Kopain
{
    /// <summary>
    /// Shows the details of a note. Only its title can be changed, and only OK writes it back.
    /// </summary>
    partial class FormShowNoteInfo : FormBase
    {
        [Flags]
        internal enum ChangeType
        {
            None = 0,
            Title = 1
        }

        private NoteType _note;

        private ChangeType _changes = ChangeType.None;

        internal ChangeType Changes
        {
            get
            {
                return this._changes;
            }
        }

        internal FormShowNoteInfo(NoteType note, NoteRoot root)
        {
            InitializeComponent();
            this._note = note;
            txtTitle.Text = note.title;
            txtId.Text = note.id;
            txtFile.Text = note.file;
            // Only a note with its own file has a path to build, so for any other note this box
            // stays empty.
            txtFileWithPath.Text = String.IsNullOrEmpty(note.file) ? "" : note.FileWithPath(root);
            txtRootPath.Text = root.path;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // Only a title that differs sets the Title flag, so OK without an edit leaves Changes
            // at None.
            if (txtTitle.Text != this._note.title)
            {
                this._note.title = txtTitle.Text;
                this._changes |= ChangeType.Title;
            }
        }
    }
}
