/*
 * Builds the note info dialog: an editable title box, read-only boxes for id, file, file with path
 * and root path, and OK and Cancel buttons that close the dialog with their results. Enter presses
 * OK, which also runs btnOK_Click, and Esc presses Cancel.
 */
using System.Windows.Forms;

namespace Kopain
{
    partial class FormShowNoteInfo : FormBase
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.lblTitle = new System.Windows.Forms.Label();
            this.txtTitle = new System.Windows.Forms.TextBox();
            this.lblId = new System.Windows.Forms.Label();
            this.txtId = new System.Windows.Forms.TextBox();
            this.lblFile = new System.Windows.Forms.Label();
            this.txtFile = new System.Windows.Forms.TextBox();
            this.lblFileWithPath = new System.Windows.Forms.Label();
            this.txtFileWithPath = new System.Windows.Forms.TextBox();
            this.lblRootPath = new System.Windows.Forms.Label();
            this.txtRootPath = new System.Windows.Forms.TextBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblTitle
            // 
            this.lblTitle.AutoSize = true;
            this.lblTitle.Location = new System.Drawing.Point(12, 15);
            this.lblTitle.Text = "&Title:";
            // 
            // txtTitle
            // 
            this.txtTitle.Location = new System.Drawing.Point(108, 12);
            this.txtTitle.Name = "txtTitle";
            this.txtTitle.Size = new System.Drawing.Size(360, 20);
            this.txtTitle.TabIndex = 0;
            // 
            // lblId
            // 
            this.lblId.AutoSize = true;
            this.lblId.Location = new System.Drawing.Point(12, 41);
            this.lblId.Text = "Id:";
            // 
            // txtId
            // 
            this.txtId.Location = new System.Drawing.Point(108, 38);
            this.txtId.Name = "txtId";
            this.txtId.ReadOnly = true;
            this.txtId.Size = new System.Drawing.Size(360, 20);
            this.txtId.TabIndex = 1;
            // 
            // lblFile
            // 
            this.lblFile.AutoSize = true;
            this.lblFile.Location = new System.Drawing.Point(12, 67);
            this.lblFile.Text = "File:";
            // 
            // txtFile
            // 
            this.txtFile.Location = new System.Drawing.Point(108, 64);
            this.txtFile.Name = "txtFile";
            this.txtFile.ReadOnly = true;
            this.txtFile.Size = new System.Drawing.Size(360, 20);
            this.txtFile.TabIndex = 2;
            // 
            // lblFileWithPath
            // 
            this.lblFileWithPath.AutoSize = true;
            this.lblFileWithPath.Location = new System.Drawing.Point(12, 93);
            this.lblFileWithPath.Text = "File with path:";
            // 
            // txtFileWithPath
            // 
            this.txtFileWithPath.Location = new System.Drawing.Point(108, 90);
            this.txtFileWithPath.Name = "txtFileWithPath";
            this.txtFileWithPath.ReadOnly = true;
            this.txtFileWithPath.Size = new System.Drawing.Size(360, 20);
            this.txtFileWithPath.TabIndex = 3;
            // 
            // lblRootPath
            // 
            this.lblRootPath.AutoSize = true;
            this.lblRootPath.Location = new System.Drawing.Point(12, 119);
            this.lblRootPath.Text = "Root path:";
            // 
            // txtRootPath
            // 
            this.txtRootPath.Location = new System.Drawing.Point(108, 116);
            this.txtRootPath.Name = "txtRootPath";
            this.txtRootPath.ReadOnly = true;
            this.txtRootPath.Size = new System.Drawing.Size(360, 20);
            this.txtRootPath.TabIndex = 4;
            // 
            // btnOK
            // 
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Location = new System.Drawing.Point(312, 148);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 5;
            this.btnOK.Text = "OK";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(393, 148);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 6;
            this.btnCancel.Text = "Cancel";
            // 
            // FormShowNoteInfo
            // 
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(480, 183);
            this.Controls.AddRange(new System.Windows.Forms.Control[] {
            this.lblTitle, this.txtTitle, this.lblId, this.txtId, this.lblFile, this.txtFile,
            this.lblFileWithPath, this.txtFileWithPath, this.lblRootPath, this.txtRootPath,
            this.btnOK, this.btnCancel});
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormShowNoteInfo";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Kopain - Note info";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private Label lblTitle;
        private TextBox txtTitle;
        private Label lblId;
        private TextBox txtId;
        private Label lblFile;
        private TextBox txtFile;
        private Label lblFileWithPath;
        private TextBox txtFileWithPath;
        private Label lblRootPath;
        private TextBox txtRootPath;
        private Button btnOK;
        private Button btnCancel;
    }
}
