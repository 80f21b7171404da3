/*
 * Runs the main window of a note editor: a tree of notes beside a rich-text box for the selected
 * note, backed by the Savefile held in _saveFile. Loading goes through LoadAndShowSavefile, which
 * rebuilds the tree and selects its first node. Before each selection change the previous note is
 * stored through SaveNote, and then the new note's RTF is loaded, either inline from its Data or
 * from a separate file. Most tree and note edits end in SaveSavefile, which validates the notes,
 * writes the savefile and may copy a backup. Menu handlers, the Esc key and form closing all
 * funnel into these few methods.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using ELRIREL.Templates.Tuple;
using Kopain.Exception;

namespace Kopain
{
    public partial class frmMain : FormBase
    {
        // The Savefile is the physical file on the HDD, while Model holds the contents and manipulation of it while the proagram is running.
        private Savefile _saveFile;

        /// <summary>
        /// Only builds the designer controls; the custom tree and text box events are wired later
        /// by Setup, which runs from the Load handler.
        /// </summary>
        public frmMain()
        {
            InitializeComponent();
        }

        #region Events
        private void frmMain_Load(object sender, EventArgs e)
        {
            // A null filename makes Setup fall back to the last used MRU file from the settings.
            Setup(null);
        }

        private void frmMain_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Runs on every close, including the one raised by Application.Exit in
            // CloseApplication, so tree visibility and the open note are saved on each path out.
            ClosingFormCheck();
        }

        /// <summary>
        /// The form sees Esc even when a child control has focus, because the designer sets
        /// KeyPreview.
        /// </summary>
        private void frmMain_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Keys.Escape cast to char is the Esc character, so only that key is handled; any
            // other key passes through untouched.
            if ((char)Keys.Escape == e.KeyChar)
            {
                switch (KopainSetting.Instance.Settings.KeyAction.Esc)
                {
                    case KeyActionTypesEsc.Close:
                        CloseApplication();
                        break;
                    case KeyActionTypesEsc.Minimize:
                        HideApplication();
                        break;
                    default:
                        // Any setting value other than Close or Minimize ends here with an
                        // exception, so a new Esc action must get its own case.
                        throw new ApplicationException("tba");
                }
            }
        }

        private void tvNotes_OnBeforeBeforeSelect(TreeNode previousNode, TreeViewCancelEventArgs eventArgsNextNode)
        {
            Debug.WriteLine("FormMain.tvNotes_OnBeforeBeforeSelect", "Enter");
            Debug.Indent();
            // The previous node is null on the first selection, when there is nothing to store.
            if (null != previousNode)
            {
                // A disabled text box holds a "file not found" message rather than note text, so
                // skipping the save keeps that message from being written into the note or its
                // file.
                if (txtNote.Enabled)
                {
                    NoteType previousNote = NotesTreeview.GetNote(previousNode);
                    SaveNote(previousNote);
                }
            }
            Debug.Unindent();
            Debug.WriteLine("FormMain.tvNotes_OnBeforeBeforeSelect", "Leave");
        }

        private void tvNotes_BeforeSelect(object sender, TreeViewCancelEventArgs e)
        {
        }

        private void tvNotes_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // The note's file field decides where its text lives: an empty string means the RTF
            // sits inline in Data, anything else names a separate file resolved against the note
            // root.
            NoteType note = NotesTreeview.GetNote(e.Node);

            string filename = note.file;
            // Enabled is set first so that a note which failed to load earlier does not leave the
            // box disabled for the next one.
            txtNote.Enabled = true;
            if (String.Empty == filename)
            {
                txtNote.Rtf = note.Data;
            }
            else
            {
                try
                {
                    txtNote.Rtf = GetContentsOfFile(note.FileWithPath(_saveFile.NoteRoot));
                }
                catch (FileWasNotFoundException ex)
                {
                    // The message goes into Text rather than Rtf, and disabling the box stops
                    // SaveNote from overwriting the missing file with it.
                    txtNote.Text = String.Format("The file [{0}] was not found.", ex.Filename);
                    txtNote.Enabled = false;
                }
            }
            // The stored cursor position is clamped to the loaded text; for example a saved
            // position of 25 in a 10-character note puts the cursor at 10.
            txtNote.SelectionStart = Math.Min(txtNote.Text.Length, note.cursorPosition);
            UpdateStatuslist(note);
        }

        private void tvNotes_AfterLabelEdit(object sender, NodeLabelEditEventArgs e)
        {
            // The label will be null if the user didn't change the original label.
            e.Node.EndEdit(false);
            // The new title is applied only when the label actually changed, but the savefile is
            // written in either case.
            if (null != e.Label)
            {
                NotesTreeview.GetNote(e.Node).title = e.Label;
            }
            SaveSavefile();
        }

        #region txtNote
        private void txtNote_OnNavigate(NotesTextbox.NavigateTypes navigateType)
        {
            Debug.WriteLine("FormMain.txtNote_OnNavigate", "Enter");
            Debug.Indent();
            // Up and Down move the tree selection, which in turn stores the current note and loads
            // the next one.
            SelectRelativeNode(navigateType);
            Debug.Unindent();
            Debug.WriteLine("FormMain.txtNote_OnNavigate", "Leave");
        }

        void txtNote_OnSetFocusToNextPanel()
        {
            // When using Tab instead of shift+Tab (or vice versa) in a textbox to
            // move focus outside of the textbox, the other use of Tab get funny.
            tvNotes.Focus();
        }

        void txtNote_OnSetFocusToPreviousPanel()
        {
            // When using Tab instead of shift+Tab (or vice versa) in a textbox to
            // move focus outside of the textbox, the other use of Tab get funny.
            tvNotes.Focus();
        }
        #endregion txtNote
        // Menu item events ----------------------------------------
        #region Menu item events
        #region File menu
        private void mnuSavefileNew_Click(object sender, EventArgs e)
        {
            // The current note is saved only after the user confirms a target in the dialog, so
            // cancelling leaves everything as it was.
            CreateNewFile();
        }

        private void mnuSavefileOpen_Click(object sender, EventArgs e)
        {
            OpenExistingFile();
        }

        private void mnuSavefileSave_Click(object sender, EventArgs e)
        {
            // Stores the text box into the selected note and then writes the savefile, in that
            // order.
            SaveNoteAndSavefile();
        }

        // Create a MRU (Most Recently Used) list of files.
        private void mnuRecentFiles_DropDownOpening(object sender, EventArgs e)
        {
            PopulateMRUList();
        }

        private void mnuMRUItem_Click(object sender, EventArgs e)
        {
            // The sender is one of the items built in PopulateMRUList, whose text is the MRU
            // entry's Name, used here as the path to load.
            ToolStripMenuItem menuItem = (ToolStripMenuItem)sender;
            // The open note and savefile are stored before the switch, because LoadAndShowSavefile
            // replaces _saveFile.
            SaveNoteAndSavefile();
            LoadAndShowSavefile(menuItem.Text);
        }

        private void mnuSavefileExport_Click(object sender, EventArgs e)
        {
            ExportSavefile();
        }

        private void mnuApplicationExit_Click(object sender, EventArgs e)
        {
            CloseApplication();
        }
        #endregion File menu
        #region Tree menu
        private void mnuTreeNodeAddSibling_Click(object sender, EventArgs e)
        {
            TreeNodeAddSibling();
        }

        private void mnuTreeNodeAddChild_Click(object sender, EventArgs e)
        {
            TreeNodeAddChild();
        }
        private void mnuTreeNodeChangeName_Click(object sender, EventArgs e)
        {
            TreeNodeChangeName();
        }

        private void mnuTreeNodeDelete_Click(object sender, EventArgs e)
        {
            // Yes is the default button here, so pressing Enter confirms the delete.
            if (DialogResult.Yes == MessageBox.Show(this,
                                                    "Do you want to delete the current note?\r\nThis action cannot be undone.",
                                                    "Kopain - Delete Note",
                                                    MessageBoxButtons.YesNo,
                                                    MessageBoxIcon.Question,
                                                    MessageBoxDefaultButton.Button1))
            {
                TreeNodeDelete();
            }
        }

        private void mnuTreeNodeMoveDown_Click(object sender, EventArgs e)
        {
            TreeNodeMoveDown();
        }

        private void mnuTreeNodeMoveLeft_Click(object sender, EventArgs e)
        {
            TreeNodeMoveLeft();
        }

        private void mnuTreeNodeMoveRight_Click(object sender, EventArgs e)
        {
            TreeNodeMoveRight();
        }

        private void mnuTreeNodeMoveUp_Click(object sender, EventArgs e)
        {
            TreeNodeMoveUp();
        }
        #endregion Tree menu
        #region Note menu
        private void mnuNoteInfoShow_Click(object sender, EventArgs e)
        {
            ShowNoteInfo();
        }

        private void mnuNoteLinkToFile_Click(object sender, EventArgs e)
        {
            // The confirmation and file dialog appear only when the box holds non-blank RTF;
            // otherwise the command does nothing.
            if ("" != txtNote.Rtf.Trim())
            {
                // No is the default button, since accepting discards the note's current text.
                if (DialogResult.Yes == MessageBox.Show(this,
                                                        "The text will be lost, are you sure you want to link to a new file?",
                                                        "Kopain - Link Note",
                                                        MessageBoxButtons.YesNo,
                                                        MessageBoxIcon.Question,
                                                        MessageBoxDefaultButton.Button2))
                {
                    using (OpenFileDialog openFileDialog = new OpenFileDialog())
                    {
                        NoteType selectedNote = tvNotes.GetSelectedNote();
                        // The dialog opens in the note root's folder so files beside the savefile
                        // are easy to pick.
                        openFileDialog.InitialDirectory = selectedNote.Root.path;
                        if (DialogResult.OK == openFileDialog.ShowDialog(this))
                        {
                            string filename = openFileDialog.FileName;
                            // A file in the root folder is stored by bare name, anything else by
                            // full path; with Root.path "C:\Notes\" and the pick "C:\Notes\a.rtf",
                            // the directory "C:\Notes" plus a backslash matches and file becomes
                            // "a.rtf". A root path without a trailing backslash never matches.
                            if (Path.GetDirectoryName(filename) + "\\" == selectedNote.Root.path)
                            {
                                selectedNote.file = Path.GetFileName(filename);
                            }
                            else
                            {
                                selectedNote.file = filename;
                            }
                            txtNote.Rtf = File.ReadAllText(filename);
                            // Clearing Data is required, because SaveSavefile treats a note with
                            // both a file and inline data as corrupt and throws.
                            selectedNote.Data = "";
                            SaveSavefile();
                            UpdateStatuslist(selectedNote);
                        }
                    }
                }
            }
        }
        #endregion Note menu
        #endregion Menu item events
        #endregion Events

        private void CloseApplication()
        {
            Application.Exit();
        }

        private void ClosingFormCheck()
        {
            // Each pair holds a node's visible state in First and its note in Last, and the state
            // is copied onto the note so the next SaveNoteAndSavefile writes it out.
            foreach (ELRIREL.Templates.Tuple.Tuple<bool, NoteType> visibleAndNote in tvNotes.GetVisibleStatusOfNodes())
            {
                visibleAndNote.Last.visible = visibleAndNote.First;
            }
            // Make sure the current note and its changes are saved before exiting.
            SaveNoteAndSavefile();
        }

        private void HideApplication()
        {
            this.WindowState = FormWindowState.Minimized;
        }

        private void Setup(string filename)
        {
            // These subscriptions are made once from the Load handler, so each custom event
            // reaches its handler exactly once.
            tvNotes.OnBeforeBeforeSelect += tvNotes_OnBeforeBeforeSelect;
            txtNote.OnNavigate += txtNote_OnNavigate;
            txtNote.OnSetFocusToNextPanel += txtNote_OnSetFocusToNextPanel;
            txtNote.OnSetFocusToPreviousPanel += txtNote_OnSetFocusToPreviousPanel;
            
            if (null == filename)
            {
                filename = KopainSetting.Instance.Settings.GetLastUsedMRUFile();
            }

            // With a null filename no load is attempted; the controls are disabled and the title
            // is cleared.
            LoadAndShowSavefile(filename);
            
            if (null == this.MdiParent)
            {
            }
            else
            {
                // If we're showing as MDI the controls needed for file handling will be taken
                // care of by the parent.
                fileToolStripMenuItem.Visible = false;
            }
        }

        private void UpdateStatuslist(NoteType note)
        {
            // For an inline note the file name shown is empty.
            statusStripMain.SetPath(note.Root.path);
            statusStripMain.SetFilename(note.file);
        }

        // MRU handling --------------------------------------------
        private void AddMRUFile(string filename)
        {
            KopainSetting.Instance.Settings.AddMRUFile(filename);
        }

        private void DeleteMRUFile(string filename)
        {
            KopainSetting.Instance.Settings.DeleteMRUFile(filename);
        }

        private void PopulateMRUList()
        {
            mnuRecentFiles.DropDown.Items.Clear();
            // The menu is cleared and rebuilt each time it opens, so it always mirrors the current
            // MRU list without piling up duplicates.
            for (int ix = 0; ix < KopainSetting.Instance.Settings.MRU.Length; ix ++)
            {
                FileType file = KopainSetting.Instance.Settings.MRU[ix];
                ToolStripMenuItem menuItem = new ToolStripMenuItem(file.Name);
                menuItem.Click += mnuMRUItem_Click;
                mnuRecentFiles.DropDown.Items.Add(menuItem);
            }
        }
        // Create new, open and save file -------------------------
        private void CreateNewFile()
        {
            using (SaveFileDialog saveFileDialog = new SaveFileDialog())
            {
                saveFileDialog.AddExtension = true;
                saveFileDialog.OverwritePrompt = true;
                saveFileDialog.SupportMultiDottedExtensions = true;
                // The same default extension and filter are used by the open dialog below, so new
                // and opened files share one file type.
                saveFileDialog.DefaultExt = Constant.DefaultFullExtension;
                saveFileDialog.ValidateNames = true;
                saveFileDialog.AutoUpgradeEnabled = true;
                saveFileDialog.Filter = "Kopain files(*." + saveFileDialog.DefaultExt + ")|*." + saveFileDialog.DefaultExt + "|All files|*.*";
                if (DialogResult.OK == saveFileDialog.ShowDialog(this))
                {
                    SaveNoteAndSavefile();
                    // The new savefile is a copy of the template named in the settings, taken from
                    // the program's folder; overwriting is allowed because the dialog already
                    // asked about it.
                    String newFileTemplateFile = Constant.KopainPath + "\\" + KopainSetting.Instance.Settings.NewFileTemplate;
                    File.Copy(newFileTemplateFile, saveFileDialog.FileName, true);
                    LoadAndShowSavefile(saveFileDialog.FileName);
                }
            }
        }

        private void OpenExistingFile()
        {
            using (OpenFileDialog openFileDialog = new OpenFileDialog())
            {
                openFileDialog.AddExtension = true;
                openFileDialog.CheckFileExists = true;
                openFileDialog.CheckPathExists = true;
                openFileDialog.Multiselect = false;
                openFileDialog.DefaultExt = Constant.DefaultFullExtension;
                openFileDialog.SupportMultiDottedExtensions = true;
                openFileDialog.ValidateNames = true;
                openFileDialog.AutoUpgradeEnabled = true;
                openFileDialog.Filter = "Kopain files(*." + openFileDialog.DefaultExt + ")|*." + openFileDialog.DefaultExt + "|All files|*.*";
                if (DialogResult.OK == openFileDialog.ShowDialog(this))
                {
                    SaveNoteAndSavefile();
                    // Open the new one.
                    LoadAndShowSavefile(openFileDialog.FileName);
                    // Save settings for the MRU list.
                    KopainSetting.Instance.Save();
                }
            }
        }

        /// <summary>
        /// Returns false only when a load was attempted, failed, and no savefile was held before;
        /// otherwise returns true, even when the load failed but an earlier savefile stays open.
        /// </summary>
        private bool LoadAndShowSavefile(String filename)
        {
            if (null != filename)
            {
                try
                {
                    // If the constructor throws, the assignment never happens, so _saveFile keeps
                    // whatever savefile it held before; each of the three handlers below just
                    // reports the error and disables both panels.
                    _saveFile = new Savefile(filename);
                }
                catch (CorruptSaveFile)
                {
                    MessageBox.Show(this,
                                    String.Format("The Savefile [{0}] is corrupt.  The file cannot be opened.", filename),
                                    "Kopain - Corrupt Savefile",
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Warning);
                    tvNotes.Enabled = false;
                    txtNote.Enabled = false;
                }
                catch (FileWasNotFoundException ex)
                {
                    MessageBox.Show(this,
                                    String.Format("The {0} was not found.", ex.Filename),
                                    "Kopain - Savefile missing",
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Warning);
                    tvNotes.Enabled = false;
                    txtNote.Enabled = false;
                }
                catch (DirectoryWasNotFoundException ex)
                {
                    MessageBox.Show(this,
                                    String.Format("Part of the path {0} was not found.", ex.Path),
                                    "Kopain - Savefile missing",
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Warning);
                    tvNotes.Enabled = false;
                    txtNote.Enabled = false;
                }
            }
            // This case means the load failed and there was no earlier savefile to fall back on;
            // the user may drop the name from the MRU list, and the change is saved at once.
            if (null == _saveFile && null != filename)
            {
                if (KopainSetting.Instance.Settings.HasMRUFile(filename))
                {
                    if (DialogResult.Yes == MessageBox.Show(this,
                                                            "There was no file [" + filename + "].\n\nShould it be removed from the MRU (Most Recently Used) list?",
                                                            "Load",
                                                            MessageBoxButtons.YesNo,
                                                            MessageBoxIcon.Question))
                    {
                        DeleteMRUFile(filename);
                        KopainSetting.Instance.Save();
                    }
                }
                return false;
            }
            else
            {
                // Reaching here with _saveFile null implies filename was null too, since a failed
                // named load without a savefile returned above.
                if (null == _saveFile)
                {
                    tvNotes.Enabled = false;
                    txtNote.Enabled = false;
                }
                else
                {
                    // The old tree is cleared before building from the root note, so the nodes
                    // from a previous savefile do not remain.
                    tvNotes.ClearTree();
                    tvNotes.ConstructTree(_saveFile.NoteRoot.Note);
                    tvNotes.Enabled = true;
                    txtNote.Enabled = true;
                }
                // After a failed load the savefile held before stays, and so does its name.
                TitleBar.Instance.Filename = null == _saveFile ? "" : _saveFile.FilenameWithPath;
                Text = TitleBar.Instance.ToString();
                // A non-null filename here guarantees _saveFile is set, so the path added to the
                // MRU list is that of the savefile now held, which is the previous one if this
                // load failed.
                if (null != filename)
                {
                    AddMRUFile(_saveFile.FilenameWithPath);
                    KopainSetting.Instance.Save();
                }
                // An empty tree gets no selection; otherwise selecting the first node raises
                // AfterSelect, which loads that note into the text box.
                if (1 > tvNotes.Nodes.Count)
                {
                    return true;
                }
                tvNotes.SelectedNode = tvNotes.Nodes[0];
                return true;
            }
        }

        /// <summary>
        /// Only FileNotFoundException is turned into FileWasNotFoundException, the type
        /// tvNotes_AfterSelect catches; other I/O errors pass up unchanged.
        /// </summary>
        private static string GetContentsOfFile(string filename)
        {
            string text = "";
            try
            {
                using (StreamReader textfileReader = new StreamReader(filename))
                {
                    text += textfileReader.ReadToEnd();
                }
            }
            catch (FileNotFoundException ex)
            {
                throw new FileWasNotFoundException(filename, ex);
            }
            return text;
        }

        private static void SaveSubFile(string filename, string text)
        {
            // The StreamWriter creates the file or replaces its whole contents with the note's
            // RTF.
            using (StreamWriter outfile = new StreamWriter(filename))
            {
                outfile.Write(text);
            }
        }

        private void SaveSavefile()
        {
            Debug.WriteLine("SaveSavefile", "enter");
            Debug.Indent();
            // Every note is checked before anything is written, so one note with both a file and
            // inline data stops the save and leaves the file on disk as it was.
            List<NoteType> allNotes = _saveFile.NoteRoot.GetAllNotesDepthFirst();
            foreach (NoteType note in allNotes)
            {
                if (note.file != String.Empty && note.Data != String.Empty)
                {
                    throw new CorruptSaveFile(note);
                }
            }
            _saveFile.Save();
            String backupTemplate = KopainSetting.Instance.Settings.BackupTemplate;
            // A backup is made only when the settings hold a non-empty backup template; the path
            // returned by Backup.EraseOld is the target, and any existing file there is
            // overwritten.
            if ("" != backupTemplate)
            {
                string backupFilename = Backup.EraseOld(_saveFile.FilenameWithPath);
                File.Copy(_saveFile.FilenameWithPath, backupFilename, true);
            }
            Debug.Unindent();
            Debug.WriteLine("SaveSavefile", "leave");
        }

        /// <summary>
        /// Stores the selected note, if any and not a "file not found" message, then writes the
        /// savefile, if one is open.
        /// </summary>
        private void SaveNoteAndSavefile()
        {
            // Save current note changes.
            if (null != tvNotes.SelectedNode && txtNote.Enabled)
            {
                // A disabled text box is skipped for the same reason as in
                // tvNotes_OnBeforeBeforeSelect, so a "file not found" message is never stored.
                SaveNote(tvNotes.GetSelectedNote());
            }
            // Save savefile changes (including the above).
            if (null != _saveFile)
            {
                SaveSavefile();
            }
        }

        private void SaveNote(NoteType note)
        {
            Debug.WriteLine("FormMain.SaveNote", "Enter");
            Debug.Indent();
            // Inline notes get the RTF in Data, while file-backed notes write it to their own file
            // and leave Data empty, which keeps the check in SaveSavefile satisfied.
            if (String.Empty == note.file)
            {
                note.Data = txtNote.Rtf;
            }
            else
            {
                SaveSubFile(note.FileWithPath(_saveFile.NoteRoot), txtNote.Rtf);
            }
            // The cursor position is kept so tvNotes_AfterSelect can restore it, clamped to the
            // text length.
            note.cursorPosition = txtNote.SelectionStart;
            // The savefile is written here as well, so SaveNoteAndSavefile writes it twice when a
            // note is selected.
            SaveSavefile();
            Debug.Unindent();
            Debug.WriteLine("FormMain.SaveNote", "Leave");
        }

        private void ShowNoteInfo()
        {
            NoteType note = tvNotes.GetSelectedNote();
            using (FormShowNoteInfo myForm = new FormShowNoteInfo(note, _saveFile.NoteRoot))
            {
                // The savefile is written only when the dialog closes with OK.
                if (DialogResult.OK == myForm.ShowDialog(this))
                {
                    SaveSavefile();
                }
                // Changes is a flag set; masking with Title tests that one bit, and the tree label
                // is refreshed whatever the dialog result was.
                if (FormShowNoteInfo.ChangeType.Title == (myForm.Changes & FormShowNoteInfo.ChangeType.Title))
                {
                    tvNotes.UpdateSelectedNodeTitle();
                }
            }
            // The status strip is refreshed because the dialog may have changed the note's file or
            // root path.
            UpdateStatuslist(note);
        }

        // Treeview handling methods -------------------------------
        private void SelectRelativeNode(NotesTextbox.NavigateTypes navigateType)
        {
            // Left and Right are accepted but do nothing, and any other value is ignored.
            switch (navigateType)
            {
                case NotesTextbox.NavigateTypes.Up:
                    tvNotes.SelectedNode = tvNotes.GetPreviousVisibleNode();
                    break;
                case NotesTextbox.NavigateTypes.Down:
                    tvNotes.SelectedNode = tvNotes.GetNextVisibleNode();
                    break;
                case NotesTextbox.NavigateTypes.Left:
                    break;
                case NotesTextbox.NavigateTypes.Right:
                    break;
            }
        }

        private void TreeNodeAddChild()
        {
            // The new node's note is added under the savefile's root, and the savefile is written
            // before the new node is selected.
            TreeNode newNode = tvNotes.AddChildToActiveNode(_saveFile.NoteRoot);
            SaveSavefile();
            // Allow focus switch to note box; here to avoid exceptions.
            tvNotes.SelectedNode = newNode;
        }

        private void TreeNodeAddSibling()
        {
            TreeNode newNode = tvNotes.AddSiblingToActiveNode(_saveFile.NoteRoot);
            SaveSavefile();
            // Allow focus switch to note box; here to avoid exceptions.
            tvNotes.SelectedNode = newNode;
        }

        private void TreeNodeChangeName()
        {
            tvNotes.SetModeToChangeName();
        }

        private void TreeNodeDelete()
        {
            // The active node's note is removed through the savefile's root, and the savefile is
            // written at once, matching the warning that the delete cannot be undone.
            tvNotes.DeleteActiveNode(_saveFile.NoteRoot);
            SaveSavefile();
        }

        /// <summary>
        /// A move reselects the node, which stores the note and writes the savefile.
        /// </summary>
        private void TreeNodeMoveUp()
        {
            tvNotes.MoveActiveNode(NotesTreeview.MoveDirection.Up);
        }

        private void TreeNodeMoveDown()
        {
            tvNotes.MoveActiveNode(NotesTreeview.MoveDirection.Down);
        }

        private void TreeNodeMoveLeft()
        {
            tvNotes.MoveActiveNode(NotesTreeview.MoveDirection.Left);
        }

        private void TreeNodeMoveRight()
        {
            tvNotes.MoveActiveNode(NotesTreeview.MoveDirection.Right);
        }

        private void ExportSavefile()
        {
            // The open note is stored first so the export reads the latest text.
            SaveNoteAndSavefile();
            using (SaveFileDialog saveFileDialog = new SaveFileDialog())
            {
                saveFileDialog.AddExtension = true;
                saveFileDialog.CheckPathExists = true;
                saveFileDialog.DefaultExt = "";
                // The suggested name is the savefile's name without its extension, and the empty
                // DefaultExt adds no extension of its own.
                saveFileDialog.FileName = Path.GetFileNameWithoutExtension(_saveFile.FilenameWithPath);
                saveFileDialog.OverwritePrompt = true;
                saveFileDialog.SupportMultiDottedExtensions = true;

                if (DialogResult.OK == saveFileDialog.ShowDialog(this))
                {
                    // Export the note recursively.
                    Export.ExportSavefile(Path.GetDirectoryName(saveFileDialog.FileName), Path.GetFileName(saveFileDialog.FileName), _saveFile.NoteRoot.Note);
                }
            }
        }

    }
}
