/*
 * Builds the main window: a split container with the notes tree on the left and the note text box
 * on the right, a status strip below, and File, Tree and Note menus whose clicks go to handlers in
 * the other part of the class. Layout is suspended while the controls are configured and resumed
 * at the end. Custom tree and text box events are wired later in Setup.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Kopain
{
    partial class frmMain : FormBase
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // InitializeComponent creates no container, so components stays null and only the base
            // call releases anything.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Initialize this instance.
        /// Don't modify this method's contents with the code editor, use the Forms designer instead.
        /// </summary>
        private void InitializeComponent()
        {
			this.statusStripMain = new KopainStatusstrip();
			this.splitContainer1 = new System.Windows.Forms.SplitContainer();
			this.tvNotes = new NotesTreeview();
			this.txtNote = new NotesTextbox();
			this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuSavefileNew = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuSavefileOpen = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuSavefileSave = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuRecentFiles = new System.Windows.Forms.ToolStripMenuItem();
			this.placeHolderForMakingSureThereIsADropDownToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuSavefileExport = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.mnuApplicationExit = new System.Windows.Forms.ToolStripMenuItem();
			this.menuStripMain = new System.Windows.Forms.MenuStrip();
			this.treeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuTreeNodeAddSibling = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuTreeNodeAddChild = new System.Windows.Forms.ToolStripMenuItem();
			this.moveToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuTreeNodeMoveUp = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuTreeNodeMoveDown = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuTreeNodeMoveLeft = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuTreeNodeMoveRight = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuTreeNodeDelete = new System.Windows.Forms.ToolStripMenuItem();
			this.noteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuNoteLinkToFile = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuNoteInfoShow = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuTreeNodeChangeName = new System.Windows.Forms.ToolStripMenuItem();
			this.splitContainer1.Panel1.SuspendLayout();
			this.splitContainer1.Panel2.SuspendLayout();
			this.splitContainer1.SuspendLayout();
			this.menuStripMain.SuspendLayout();
			this.SuspendLayout();
			// 
			// splitContainer1
			// 
			this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.splitContainer1.Location = new System.Drawing.Point(0, 24);
			this.splitContainer1.Name = "splitContainer1";
			// 
			// splitContainer1.Panel1
			// 
			this.splitContainer1.Panel1.Controls.Add(this.tvNotes);
			// 
			// splitContainer1.Panel2
			// 
			this.splitContainer1.Panel2.Controls.Add(this.txtNote);
			this.splitContainer1.Size = new System.Drawing.Size(761, 427);
			this.splitContainer1.SplitterDistance = 291;
			this.splitContainer1.TabIndex = 2;
			this.splitContainer1.TabStop = false;
			// 
			// tvNotes
			// 
			this.tvNotes.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tvNotes.FullRowSelect = true;
			this.tvNotes.HideSelection = false;
			this.tvNotes.LabelEdit = true;
			this.tvNotes.Location = new System.Drawing.Point(0, 0);
			this.tvNotes.Name = "tvNotes";
			this.tvNotes.Size = new System.Drawing.Size(291, 427);
			this.tvNotes.TabIndex = 0;
			this.tvNotes.AfterLabelEdit += new System.Windows.Forms.NodeLabelEditEventHandler(this.tvNotes_AfterLabelEdit);
			this.tvNotes.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.tvNotes_AfterSelect);
			this.tvNotes.BeforeSelect += new System.Windows.Forms.TreeViewCancelEventHandler(this.tvNotes_BeforeSelect);
			// 
			// txtNote
			// 
			this.txtNote.AcceptsTab = true;
			this.txtNote.Dock = System.Windows.Forms.DockStyle.Fill;
			this.txtNote.Location = new System.Drawing.Point(0, 0);
			this.txtNote.Name = "txtNote";
			this.txtNote.Size = new System.Drawing.Size(466, 427);
			this.txtNote.TabIndex = 1;
			this.txtNote.Text = "";
			// 
			// statusStripMain
			// 
			this.statusStripMain.Location = new System.Drawing.Point(0, 451);
			this.statusStripMain.Name = "statusStripMain";
			this.statusStripMain.Size = new System.Drawing.Size(761, 22);
			this.statusStripMain.TabIndex = 3;
			// 
			// fileToolStripMenuItem
			// 
			this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuSavefileNew,
            this.mnuSavefileOpen,
            this.mnuSavefileSave,
            this.mnuRecentFiles,
            this.mnuSavefileExport,
            this.toolStripSeparator1,
            this.mnuApplicationExit});
			this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
			this.fileToolStripMenuItem.Size = new System.Drawing.Size(35, 20);
			this.fileToolStripMenuItem.Text = "&File";
			// 
			// mnuSavefileNew
			// 
			this.mnuSavefileNew.Name = "mnuSavefileNew";
			this.mnuSavefileNew.ShortcutKeys = System.Windows.Forms.Keys.N | System.Windows.Forms.Keys.Control;
			this.mnuSavefileNew.Size = new System.Drawing.Size(163, 22);
			this.mnuSavefileNew.Text = "&New...";
			this.mnuSavefileNew.Click += new System.EventHandler(this.mnuSavefileNew_Click);
			// 
			// mnuSavefileOpen
			// 
			this.mnuSavefileOpen.Name = "mnuSavefileOpen";
			this.mnuSavefileOpen.ShortcutKeys = System.Windows.Forms.Keys.O | System.Windows.Forms.Keys.Control;
			this.mnuSavefileOpen.Size = new System.Drawing.Size(163, 22);
			this.mnuSavefileOpen.Text = "&Open...";
			this.mnuSavefileOpen.Click += new System.EventHandler(this.mnuSavefileOpen_Click);
			// 
			// mnuSavefileSave
			// 
			this.mnuSavefileSave.Name = "mnuSavefileSave";
			this.mnuSavefileSave.ShortcutKeys = System.Windows.Forms.Keys.S | System.Windows.Forms.Keys.Control;
			this.mnuSavefileSave.Size = new System.Drawing.Size(163, 22);
			this.mnuSavefileSave.Text = "&Save";
			this.mnuSavefileSave.Click += new System.EventHandler(this.mnuSavefileSave_Click);
			// 
			// mnuRecentFiles
			// 
			this.mnuRecentFiles.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.placeHolderForMakingSureThereIsADropDownToolStripMenuItem});
			this.mnuRecentFiles.Name = "mnuRecentFiles";
			this.mnuRecentFiles.Size = new System.Drawing.Size(163, 22);
			this.mnuRecentFiles.Text = "&Recent files";
			this.mnuRecentFiles.DropDownOpening += new System.EventHandler(this.mnuRecentFiles_DropDownOpening);
			// 
			// placeHolderForMakingSureThereIsADropDownToolStripMenuItem
			// 
			this.placeHolderForMakingSureThereIsADropDownToolStripMenuItem.Name = "placeHolderForMakingSureThereIsADropDownToolStripMenuItem";
			this.placeHolderForMakingSureThereIsADropDownToolStripMenuItem.Size = new System.Drawing.Size(306, 22);
			this.placeHolderForMakingSureThereIsADropDownToolStripMenuItem.Text = "placeHolderForMakingSureThereIsADropDown";
			// 
			// mnuSavefileExport
			// 
			this.mnuSavefileExport.Name = "mnuSavefileExport";
			this.mnuSavefileExport.Size = new System.Drawing.Size(163, 22);
			this.mnuSavefileExport.Text = "&Export...";
			this.mnuSavefileExport.Click += new System.EventHandler(this.mnuSavefileExport_Click);
			// 
			// toolStripSeparator1
			// 
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			this.toolStripSeparator1.Size = new System.Drawing.Size(160, 6);
			// 
			// mnuApplicationExit
			// 
			this.mnuApplicationExit.Name = "mnuApplicationExit";
			this.mnuApplicationExit.Size = new System.Drawing.Size(163, 22);
			this.mnuApplicationExit.Text = "E&xit";
			this.mnuApplicationExit.Click += new System.EventHandler(this.mnuApplicationExit_Click);
			// 
			// menuStripMain
			// 
			this.menuStripMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripMenuItem,
            this.treeToolStripMenuItem,
            this.noteToolStripMenuItem});
			this.menuStripMain.Location = new System.Drawing.Point(0, 0);
			this.menuStripMain.Name = "menuStripMain";
			this.menuStripMain.Size = new System.Drawing.Size(761, 24);
			this.menuStripMain.TabIndex = 3;
			this.menuStripMain.Text = "mnuMain";
			// 
			// treeToolStripMenuItem
			// 
			this.treeToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuTreeNodeAddSibling,
            this.mnuTreeNodeAddChild,
            this.moveToolStripMenuItem,
            this.mnuTreeNodeDelete,
			this.mnuTreeNodeChangeName});
			this.treeToolStripMenuItem.Name = "treeToolStripMenuItem";
			this.treeToolStripMenuItem.Size = new System.Drawing.Size(41, 20);
			this.treeToolStripMenuItem.Text = "&Tree";
			// 
			// mnuTreeNodeAddSibling
			// 
			this.mnuTreeNodeAddSibling.Name = "mnuTreeNodeAddSibling";
			this.mnuTreeNodeAddSibling.ShortcutKeys = System.Windows.Forms.Keys.Down | System.Windows.Forms.Keys.Shift | System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Alt;
			this.mnuTreeNodeAddSibling.Size = new System.Drawing.Size(246, 22);
			this.mnuTreeNodeAddSibling.Text = "Add &sibling";
			this.mnuTreeNodeAddSibling.Click += new System.EventHandler(this.mnuTreeNodeAddSibling_Click);
			// 
			// mnuTreeNodeAddChild
			// 
			this.mnuTreeNodeAddChild.Name = "mnuTreeNodeAddChild";
			this.mnuTreeNodeAddChild.ShortcutKeys = System.Windows.Forms.Keys.Right | System.Windows.Forms.Keys.Shift | System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Alt;
			this.mnuTreeNodeAddChild.Size = new System.Drawing.Size(246, 22);
			this.mnuTreeNodeAddChild.Text = "Add &child";
			this.mnuTreeNodeAddChild.Click += new System.EventHandler(this.mnuTreeNodeAddChild_Click);
			// 
			// moveToolStripMenuItem
			// 
			this.moveToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuTreeNodeMoveUp,
            this.mnuTreeNodeMoveDown,
            this.mnuTreeNodeMoveLeft,
            this.mnuTreeNodeMoveRight});
			this.moveToolStripMenuItem.Name = "moveToolStripMenuItem";
			this.moveToolStripMenuItem.Size = new System.Drawing.Size(170, 22);
			this.moveToolStripMenuItem.Text = "&Move";
			// 
			// mnuTreeNodeMoveUp
			// 
			this.mnuTreeNodeMoveUp.Name = "mnuTreeNodeMoveUp";
			this.mnuTreeNodeMoveUp.ShortcutKeys = System.Windows.Forms.Keys.Up | System.Windows.Forms.Keys.Shift | System.Windows.Forms.Keys.Alt;
			this.mnuTreeNodeMoveUp.Size = new System.Drawing.Size(197, 22);
			this.mnuTreeNodeMoveUp.Text = "&Up";
			this.mnuTreeNodeMoveUp.Click += new System.EventHandler(this.mnuTreeNodeMoveUp_Click);
			// 
			// mnuTreeNodeMoveDown
			// 
			this.mnuTreeNodeMoveDown.Name = "mnuTreeNodeMoveDown";
			this.mnuTreeNodeMoveDown.ShortcutKeys = System.Windows.Forms.Keys.Down | System.Windows.Forms.Keys.Shift | System.Windows.Forms.Keys.Alt;
			this.mnuTreeNodeMoveDown.Size = new System.Drawing.Size(197, 22);
			this.mnuTreeNodeMoveDown.Text = "&Down";
			this.mnuTreeNodeMoveDown.Click += new System.EventHandler(this.mnuTreeNodeMoveDown_Click);
			// 
			// mnuTreeNodeMoveLeft
			// 
			this.mnuTreeNodeMoveLeft.Name = "mnuTreeNodeMoveLeft";
			this.mnuTreeNodeMoveLeft.ShortcutKeys = System.Windows.Forms.Keys.Left | System.Windows.Forms.Keys.Shift | System.Windows.Forms.Keys.Alt;
			this.mnuTreeNodeMoveLeft.Size = new System.Drawing.Size(197, 22);
			this.mnuTreeNodeMoveLeft.Text = "&Left";
			this.mnuTreeNodeMoveLeft.Click += new System.EventHandler(this.mnuTreeNodeMoveLeft_Click);
			// 
			// mnuTreeNodeMoveRight
			// 
			this.mnuTreeNodeMoveRight.Name = "mnuTreeNodeMoveRight";
			this.mnuTreeNodeMoveRight.ShortcutKeys = System.Windows.Forms.Keys.Right | System.Windows.Forms.Keys.Shift | System.Windows.Forms.Keys.Alt;
			this.mnuTreeNodeMoveRight.Size = new System.Drawing.Size(197, 22);
			this.mnuTreeNodeMoveRight.Text = "&Right";
			this.mnuTreeNodeMoveRight.Click += new System.EventHandler(this.mnuTreeNodeMoveRight_Click);
			// 
			// mnuTreeNodeDelete
			// 
			this.mnuTreeNodeDelete.Name = "mnuTreeNodeDelete";
			this.mnuTreeNodeDelete.Size = new System.Drawing.Size(170, 22);
			this.mnuTreeNodeDelete.Text = "&Delete selected";
			this.mnuTreeNodeDelete.Click += new System.EventHandler(this.mnuTreeNodeDelete_Click);
			// 
			// noteToolStripMenuItem
			// 
			this.noteToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuNoteLinkToFile,
            this.mnuNoteInfoShow});
			this.noteToolStripMenuItem.Name = "noteToolStripMenuItem";
			this.noteToolStripMenuItem.Size = new System.Drawing.Size(42, 20);
			this.noteToolStripMenuItem.Text = "&Note";
			// 
			// mnuNoteLinkToFile
			// 
			this.mnuNoteLinkToFile.Name = "mnuNoteLinkToFile";
			this.mnuNoteLinkToFile.Size = new System.Drawing.Size(152, 22);
			this.mnuNoteLinkToFile.Text = "&Link to file...";
			this.mnuNoteLinkToFile.Click += new System.EventHandler(this.mnuNoteLinkToFile_Click);
			// 
			// mnuNoteInfoShow
			// 
			this.mnuNoteInfoShow.Name = "mnuNoteInfoShow";
			this.mnuNoteInfoShow.Size = new System.Drawing.Size(152, 22);
			this.mnuNoteInfoShow.Text = "&Info...";
			this.mnuNoteInfoShow.Click += new System.EventHandler(this.mnuNoteInfoShow_Click);
			//
			// mnuTreeNodeChangeName
			// 
			this.mnuTreeNodeChangeName.Name = "mnuTreeNodeChangeName";
			this.mnuTreeNodeChangeName.ShortcutKeys = System.Windows.Forms.Keys.F2;
			this.mnuTreeNodeChangeName.Size = new System.Drawing.Size(246, 22);
			this.mnuTreeNodeChangeName.Text = "&Change name";
			this.mnuTreeNodeChangeName.Click += new System.EventHandler(this.mnuTreeNodeChangeName_Click);
			// 
			// frmMain
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(761, 473);
			this.Controls.Add(this.splitContainer1);
			this.Controls.Add(this.statusStripMain);
			this.Controls.Add(this.menuStripMain);
			this.KeyPreview = true;
			this.MainMenuStrip = this.menuStripMain;
			this.Name = "frmMain";
			this.Text = "Kopain";
			this.Load += new System.EventHandler(this.frmMain_Load);
			this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.frmMain_KeyPress);
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmMain_FormClosing);
			this.splitContainer1.Panel1.ResumeLayout(false);
			this.splitContainer1.Panel2.ResumeLayout(false);
			this.splitContainer1.ResumeLayout(false);
			this.menuStripMain.ResumeLayout(false);
			this.menuStripMain.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion

		/// <summary>
		/// SplitterDistance 291 gives the tree 291 of the 761 pixels and the text box the rest.
		/// </summary>
		private SplitContainer splitContainer1;
		/// <summary>
		/// LabelEdit is enabled on this tree, which is what lets AfterLabelEdit rename notes.
		/// </summary>
		private NotesTreeview tvNotes;
		/// <summary>
		/// AcceptsTab keeps Tab inside the note, so focus leaves through this box's own
		/// panel-switch events.
		/// </summary>
		private NotesTextbox txtNote;
        private KopainStatusstrip statusStripMain;
        /// <summary>
        /// Hidden by Setup when the form has an MDI parent.
        /// </summary>
        private ToolStripMenuItem fileToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripMenuItem mnuApplicationExit;
        private MenuStrip menuStripMain;
        private ToolStripMenuItem treeToolStripMenuItem;
        private ToolStripMenuItem mnuTreeNodeAddChild;
        private ToolStripMenuItem mnuTreeNodeDelete;
        private ToolStripMenuItem noteToolStripMenuItem;
        private ToolStripMenuItem mnuNoteInfoShow;
        private ToolStripMenuItem mnuTreeNodeAddSibling;
        private ToolStripMenuItem moveToolStripMenuItem;
        private ToolStripMenuItem mnuTreeNodeMoveUp;
        private ToolStripMenuItem mnuTreeNodeMoveDown;
        private ToolStripMenuItem mnuTreeNodeMoveLeft;
        private ToolStripMenuItem mnuTreeNodeMoveRight;
        private ToolStripMenuItem mnuNoteLinkToFile;
        private ToolStripMenuItem mnuSavefileNew;
        private ToolStripMenuItem mnuSavefileOpen;
        /// <summary>
        /// Its items are rebuilt from the settings each time the drop-down opens.
        /// </summary>
        private ToolStripMenuItem mnuRecentFiles;
		/// <summary>
		/// This item makes sure the recent-files menu has a drop-down, so DropDownOpening fires.
		/// PopulateMRUList clears it before adding the real entries.
		/// </summary>
		private ToolStripMenuItem placeHolderForMakingSureThereIsADropDownToolStripMenuItem;
        private ToolStripMenuItem mnuSavefileExport;
        private ToolStripMenuItem mnuSavefileSave;
		/// <summary>
		/// Bound to F2, which puts the selected node into label edit mode.
		/// </summary>
		private ToolStripMenuItem mnuTreeNodeChangeName;
	}
}
